/*
 * Part reference contract that gives a name, an app name and a PartDefinitionType, each through a
 * method.
 */
using System;

namespace alnevan.galnelio.app.parts
{
	public interface IPartReference
	{
		string Name();
		string AppName();
		PartDefinitionType Type();
	}
}
