/*
 * Single-bit flags for hosting a web browser control's user interface, combinable with bitwise OR;
 * the names and values mirror the Windows DOCHOSTUIFLAG enumeration.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using EO.WebBrowser;
using alnevan.resourcebuilder.kBuilder.Core;
using Caliburn.Micro;
using Gemini.Framework;
using Gemini.Framework.Services;
namespace alnevan.resourcebuilder.kBuilder.Controls;

/// <summary>
/// Flags makes ToString name every set member, so DIALOG | NO3DBORDER prints as DIALOG, NO3DBORDER.
/// </summary>
[Flags]
public enum HostUIFlags
{
    DIALOG                                = 0x00000001,
    DISABLE_HELP_MENU                     = 0x00000002,
    NO3DBORDER                            = 0x00000004,
    SCROLL_NO                             = 0x00000008,
    DISABLE_SCRIPT_INACTIVE               = 0x00000010,
    OPENNEWWIN                            = 0x00000020,
    DISABLE_OFFSCREEN                     = 0x00000040,
    FLAT_SCROLLBAR                        = 0x00000080,
    DIV_BLOCKDEFAULT                      = 0x00000100,
    ACTIVATE_CLIENTHIT_ONLY               = 0x00000200,
    OVERRIDEBEHAVIORFACTORY               = 0x00000400,
    CODEPAGELINKEDFONTS                   = 0x00000800,
    URL_ENCODING_DISABLE_UTF8             = 0x00001000,
    URL_ENCODING_ENABLE_UTF8              = 0x00002000,
    ENABLE_FORMS_AUTOCOMPLETE             = 0x00004000,
    /// <summary>
    /// No member uses bit 0x00008000, so values jump from 0x4000 to 0x10000.
    /// </summary>
    ENABLE_INPLACE_NAVIGATION             = 0x00010000,
    IME_ENABLE_RECONVERSION               = 0x00020000,
    THEME                                 = 0x00040000,
    NOTHEME                               = 0x00080000,
    NOPICS                                = 0x00100000,
    NO3DOUTERBORDER                       = 0x00200000,
    DISABLE_EDIT_NS_FIXUP                 = 0x00400000,
    LOCAL_MACHINE_ACCESS_CHECK            = 0x00800000,
    DISABLE_UNTRUSTEDPROTOCOL             = 0x01000000,
    HOST_NAVIGATES                        = 0x02000000,
    ENABLE_REDIRECT_NOTIFICATION          = 0x04000000,
    USE_WINDOWLESS_SELECTCONTROL          = 0x08000000,
    USE_WINDOWED_SELECTCONTROL            = 0x10000000,
    ENABLE_ACTIVEX_INACTIVATE_MODE        = 0x20000000,
    /// <summary>
    /// Bit 30 is the highest used; the sign bit of the underlying int stays clear, so every
    /// combination is non-negative.
    /// </summary>
    DPI_AWARE                             = 0x40000000
}
