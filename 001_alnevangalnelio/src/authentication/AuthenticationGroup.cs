/*
 * Stores an authentication group's id, name, provider type, SSO connection name, MFA settings and
 * term limit settings in its Properties bag under string keys, and each setter returns this for
 * chaining. MfaProviders is built over the same bag in onPropertiesSet, so it is null until that
 * hook has run.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.authentication
{
	public class AuthenticationGroup : Propertied
	{
		DomainMfaProviderCollection _mfaProviders;

		public AuthenticationGroup() : base("AuthenticationGroup") { }
		public AuthenticationGroup(PropertyCollection properties) : base(properties){ }

		public long? Id()
		{
			return Properties.LongOrDefault("Id");
		}

		public AuthenticationGroup Id(long? id)
        {
            Properties.Long("Id", id);
            return this;
        }

		public string Name()
		{
			return Properties.String("Name");
		}

		public AuthenticationGroup Name(string name)
		{
			Properties.String("Name", name);
			return this;
		}

		public AuthenticationProviderType? ProviderType()
		{
			return Properties.EnumOrNull<AuthenticationProviderType>("ProviderType");
		}

		public AuthenticationGroup ProviderType( AuthenticationProviderType? providerType )
		{
			Properties.Enum<AuthenticationProviderType?>("ProviderType", providerType);
			return this;
		}

		public string SsoConnectionName()
		{
			return Properties.String("SsoConnectionName");
		}

		public AuthenticationGroup SsoConnectionName(string ssoConnectionName)
		{
			Properties.String("SsoConnectionName", ssoConnectionName);
			return this;
		}

		public DomainMfaProviderCollection MfaProviders => _mfaProviders;

		public bool? MfaEnabled()
		{
			// No fallback is given, so the result can be null, unlike TermLimitEnabled, which
			// always yields a plain bool.
			return Properties.BoolOrDefault("MfaEnabled");
		}

		public AuthenticationGroup MfaEnabled(bool? mfaEnabled)
		{
			Properties.Bool("MfaEnabled", mfaEnabled);
			return this;
		}

		public string MfaName()
		{
			return Properties.String( "MfaName" );
		}

		public AuthenticationGroup MfaName(string mfaName)
		{
			Properties.String( "MfaName", mfaName);
			return this;
		}

		public MfaFactor MfaFactor()
		{
			// The enum is fully qualified because inside this class the simple name MfaFactor
			// resolves to the method. Passcode is returned when no factor is stored.
			return Properties.EnumOrDefault<MfaFactor>( "MfaFactor", alnevan.galnelio.authentication.MfaFactor.Passcode );
		}

		public AuthenticationGroup MfaFactor(MfaFactor factor )
		{
			Properties.Enum<MfaFactor>( "MfaFactor", factor);
			return this;
		}

		public bool TermLimitEnabled()
		{
			// False is the fallback, and .Value turns the nullable result into a plain bool.
			return Properties.BoolOrDefault( "TermLimitEnabled", false ).Value;
		}

		public AuthenticationGroup TermLimitEnabled(bool termLimitEnabled)
		{
			Properties.Bool("TermLimitEnabled", termLimitEnabled);
			return this;
		}

		public int? TermLimitDays()
		{
			return Properties.IntOrDefault("TermLimitDays");
		}

		public AuthenticationGroup TermLimitDays( int? termLimitDays )
		{
			Properties.Int("TermLimitDays", termLimitDays);
			return this;
		}

		protected override void onPropertiesSet()
		{
			// The base hook runs first, then the provider collection is created over the current
			// Properties.
			base.onPropertiesSet();

			_mfaProviders = new DomainMfaProviderCollection(Properties);
		}
	}
}
