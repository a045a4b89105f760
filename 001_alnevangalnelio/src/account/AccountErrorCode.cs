using alnevan.galnelio;

namespace alnevan.galnelio.account;

/// <summary> 
/// This class defines possible ErrorCode's returned from requests made to the AccountService. 
/// 
/// See the Platform Admin documentation for an explanation of these errors and how to handle them. 
/// </summary>
public static class AccountErrorCode
{
    /// <summary> 
    /// This error code is the default error code returned when an exception is thrown that 
    /// does not match to a more specific error code.
    /// </summary>
    public const int AccountErrorGeneral = 2000;
    /// <summary>
    /// Values start at 2000 and there is no 2006. MissingParam and PlatformCommandNotImplemented
    /// below reuse 2016 and 2017, so a numeric code alone cannot tell those pairs apart.
    /// </summary>
    public const int AccountErrorInvalidPassword = 2001;
    public const int AccountErrorMustChangePassword = 2002;
    public const int AccountErrorPasswordMatchesPreviousPassword = 2003;
    public const int AccountErrorPasswordSameAsUsername = 2004;
    /// <remarks> 
    /// EULA is deprecated in v7.0.2. 
    /// </remarks> 
    public const int AccountErrorUserMustAcceptPlatformEula = 2005;
    public const int AccountErrorInvalidPasswordMinRequirements = 2007;
    public const int AccountErrorUserIsInactive = 2008;
    public const int AccountErrorInvalidUsername = 2009;
    public const int AccountErrorUserTemporarilyLockedOut = 2010;
    public const int AccountErrorUserPermanentlyLockedOut = 2011;

    /// <remarks> 
    /// Reserved for future usage once MFA is added as a new package.
    /// </remarks> 
    public const int AccountErrorMfaEnrollmentRequired = 2012;
    /// <remarks> 
    /// Reserved for future usage once MFA is added as a new package.
    /// </remarks> 
    public const int AccountErrorMfaRequired = 2013;
    /// <remarks> 
    /// Reserved for future usage once MFA is added as a new package.
    /// </remarks> 
    public const int AccountErrorMfaTimeout = 2014;
    /// <remarks> 
    /// Reserved for future usage once MFA is added as a new package.
    /// </remarks> 
    public const int AccountErrorMfaInvalid = 2015;
    /// <remarks> 
    /// Reserved for future usage once MFA is added as a new package.
    /// </remarks> 
    public const int AccountErrorMfaNotConfigured = 2016;
    /// <remarks> 
    /// Reserved for future usage once MFA is added as a new package.
    /// </remarks> 
    public const int AccountErrorMfaEnrollmentRequiredIfSelected = 2017;

    /// <summary>
    /// Codes from 2100 upward cover app host and group administration. Group admin add, update and
    /// remove use 2211 to 2213.
    /// </summary>
    public const int AccountErrorInvalidAppHost = 2100;
    public const int GroupAdminGroupAdd = 2211;
    public const int GroupAdminGroupUpdate = 2212;
    public const int GroupAdminGroupRemove = 2213;

    /// <summary>
    /// These have the same values as AccountErrorMfaNotConfigured and
    /// AccountErrorMfaEnrollmentRequiredIfSelected.
    /// </summary>
    public const int MissingParam = 2016;
    public const int PlatformCommandNotImplemented = 2017;
    public const int InvalidSessionToken = 2403;
    public const int InvalidAppHost = 2404;
    public const int OutOfDateAppHost = 2405;

    public const int AccountErrorUserMustCompleteAccount = 2505;
    public const int AccountIsLocked = 2600;
}
