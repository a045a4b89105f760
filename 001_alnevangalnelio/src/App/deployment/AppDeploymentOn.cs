/*
 * Flag values for deployment timing; Initial | Update gives 3, meaning both.
 */
using System;

namespace alnevan.galnelio.app.deployment;

[Flags]
public enum AppDeploymentOn
{
    Initial = 1,
    Update = 2
}
