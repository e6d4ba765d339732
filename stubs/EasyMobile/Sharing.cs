// Stand-in for Easy Mobile's Sharing: the device share sheet, recorded and printed to the console.
using System;

namespace EasyMobile
{
    public static class Sharing
    {
        public static string LastSharedText;

        public static void ShareText(string text, string subject = "")
        {
            LastSharedText = text;
            Console.WriteLine("Share: " + text);
        }
    }
}
