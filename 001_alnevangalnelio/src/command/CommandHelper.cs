/*
 * Builds a "Feature.Command" name from two enum members; for example, members Menu and Get give
 * "Menu.Get".
 */
using System;

namespace alnevan.galnelio.command
{
    public static class CommandHelper
    {
        public static string GetCommandName(Enum platformFeature, Enum platformCommand)
        {
            return Enum.GetName(platformFeature.GetType(), platformFeature) + "." + Enum.GetName(platformCommand.GetType(), platformCommand);
        }
    }
}
