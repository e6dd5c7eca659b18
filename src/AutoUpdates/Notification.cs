/*
 * Plain data holders for a notification to display. A base notification carries a caption, a
 * message, optional detail text or image, and two links. The confirmation variant adds yes and no
 * actions, each with button text and a handler, plus callbacks for when it is displayed and when
 * its hyperlink is used.
 */
using System;
using System.Drawing;

namespace VALNEVIK.Huxley.Application.AutoUpdates
{
    public class NotificationAction
    {
        public string Text { get; set; }
        public Func<bool> Handler { get; set; } // Returns false to continue showing notification.
    }
    public class Notification
    {
        public string Caption { get; set; }
        public string Message { get; set; }
        public string DetailText { get; set; }
        public Bitmap DetailImage { get; set; }
        public string LinkUrl { get; set; }
        public string DetailedTextLinkUrl { get; set; }
    }

    public class ConfirmationNotification : Notification
    {
        public NotificationAction YesAction { get; set; }
        public NotificationAction NoAction { get; set; }
        public Action OnDisplayAction { get; set; }
        public Action TelemetryOnHyperlinkAction { get; set; }
    }
}
