/*
 * Enum of EULA commands; GetEula is 0, the default value.
 */
namespace alnevan.galnelio.eula
{
    #region EulaCommand

    public enum EulaCommand
    {
        GetEula,
        AcceptEula,
        SaveEula
    }

    #endregion EulaCommand
}
