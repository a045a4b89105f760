/*
 * Maps the two host types, WPF and WinUI, to label key strings in a public static dictionary.
 */
using System;
using System.Collections.Generic;


namespace alnevan.galnelio.host
{
    public static class HostTypeHelper
    {
        public static Dictionary<HostType, String> HostTypeMap = new Dictionary<HostType, string>()
        {
            {HostType.WPF , "Label_HostType_WPF"},
             {HostType.WinUI , "Label_HostType_WinUI"},
        };
    }
}
