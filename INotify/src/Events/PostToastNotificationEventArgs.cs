/*
 * Event data for a toast popup, holding a title, a message and an optional payload. They default
 * to empty strings and null, and can be set after construction.
 */
using System;

namespace INotify.Events {
    public class PostToastNotificationEventArgs : EventArgs {
        public PostToastNotificationEventArgs(string title = "", string message = "", object data = null ) {
            Title = title;
            Message = message;
            Data = data;
        }

        public string Title { get; set; }
        public string Message { get; set; }
        public object Data { get; set; }
    }
}
