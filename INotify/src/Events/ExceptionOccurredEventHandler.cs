/*
 * Handler signature for the ExceptionOccurred event declared by the INotify interface.
 */
namespace INotify.Events
{    
    public delegate void ExceptionOccurredEventHandler(object sender, ExceptionOccurredEventArgs e);
}
