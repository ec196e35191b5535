namespace INotify
{
    /// <summary>
    /// Base 3 class introduces Priority.
    /// </summary>
    public class NotifyBase3 : NotifyBase2
    {
        public NotifyBase3() : base()
        {
            // Keep empty
        }

        public virtual int Priority { get; set; }
    }
}
