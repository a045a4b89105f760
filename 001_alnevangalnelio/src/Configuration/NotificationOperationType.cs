/*
 * Combinable bit flags; None is 1, not 0, so it is a set bit.
 */
using System;

namespace alnevan.galnelio.configuration
{
	[Flags]
	public enum NotificationOperationType
	{
		None = 1,
		Update = 2,
		Create = 4,
		Delete = 8,
		LockFile = 16,
		AddFile = 32,
		EditFile = 64,
		DeleteFile = 128,
		UnlockFile = 256,
		Move = 512,
		MoveFile = 1024,		
	}
}
