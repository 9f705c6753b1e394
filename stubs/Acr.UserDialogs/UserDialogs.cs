// Stand-in for the Acr.UserDialogs package (not served): the one call the app makes, Toast, which
// prints the message and keeps it in Toasts so a host or a test can read what the user was told.
using System;
using System.Collections.Generic;

namespace Acr.UserDialogs
{
    public class UserDialogs
    {
        public static UserDialogs Instance { get; } = new UserDialogs();

        public List<string> Toasts { get; } = new List<string>();

        public void Toast(string message, TimeSpan duree)
        {
            lock (Toasts) Toasts.Add(message);
            Console.WriteLine("[toast] " + message);
        }
    }
}
