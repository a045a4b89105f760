/*
 * Summary email cadence choices; Daily is 0 and thus the default.
 */
namespace alnevan.galnelio.account;

public enum EmailFrequency
{
    Daily,
    Weekly
}
