/*
 * Handler signature for the PostToastNotification event declared by the INotify interface.
 */
namespace INotify.Events
{
    public delegate void PostToastNotificationEventHandler(object sender, PostToastNotificationEventArgs e);
}
