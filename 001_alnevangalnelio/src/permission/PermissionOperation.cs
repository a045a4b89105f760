/*
 * Permission operations as bit flags. Each value is a distinct power of two, so they combine with
 * OR; for example, Read | Update is 32 + 64 = 96.
 */
using System;

namespace alnevan.galnelio.permission
{
    [Flags]
    public enum PermissionOperation
    {
        Unknown             = 1,
        Create              = 2,
        Delete              = 4,
        LockUnlock          = 8,
        LockUnlockAll       = 16,
        Read                = 32,
        Update              = 64,
        Markup              = 128,
        Send                = 256,
        Invoke              = 512,
        Download            = 1024,
        CreateReport        = 2048,
        Remove              = 4096
    }
}
