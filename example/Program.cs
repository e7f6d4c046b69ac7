using System;
using System.Windows;

namespace DesktopAlert.Example
{
    public class MessageAlert : DesktopAlertBase
    {
        public MessageAlert(string message)
        {
            this.Content = message;
        }
    }

    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // The application ends when its last window, the alert, closes.
            new Application().Run(new MessageAlert("Hello from DesktopAlert"));
        }
    }
}
