/*
 * Converts a Session to and from XML. CreateFromXml reads the flat child values through extension
 * helpers, then hands each optional nested element to a specialised loader; CreateXml does the
 * reverse on a new Session element. Element names come from the SessionXml constants, so the
 * reader and writer agree as long as both use the same constant. The loaders for domains, time
 * zones, domain profiles, partition keys and environment settings are static and created once, so
 * every SessionLoader instance shares them and holds no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.session.loader
{
    using domain;
    using domain.loader;
    using environment;
    using alnevan.galnelio.property;
    using alnevan.galnelio.timezone.loader;
    using loader;
    using partition.loader;
    using timezone;
    using utility;

    /// <summary>
    /// Loads a Session from Xml.
    /// </summary>
    public class SessionLoader
    {
        #region Members

        /// <summary>
        /// The DomainLoader.
        /// </summary>
        private static readonly DomainLoader _domainLoader;
        /// <summary>
        /// The TimeZoneLoader.
        /// </summary>
        private static readonly TimeZoneLoader _timeZoneLoader;
        /// <summary>
        /// The DomainPorofileLoader.
        /// </summary>
        private static readonly DomainProfileLoader _domainProfileLoader;
        /// <summary>
        /// The PartitionKeyLoader.
        /// </summary>
        private static readonly PartitionKeyLoader _partitionKeyLoader;
        /// <summary>
        /// The EnvironmentSettingLoader.
        /// </summary>
        private static readonly EnvironmentSettingLoader _settingLoader;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Initializes the <see cref="SessionLoader"/> class.
        /// </summary>
        static SessionLoader()
        {
            // Runs once before the first use of SessionLoader. The five readonly fields can only
            // be assigned here, and both CreateFromXml and CreateXml call through them without
            // null checks.
            _domainLoader = new DomainLoader();
            _timeZoneLoader = new TimeZoneLoader();
            _domainProfileLoader = new DomainProfileLoader();
            _partitionKeyLoader = new PartitionKeyLoader();
            _settingLoader = new EnvironmentSettingLoader();
        }

        #endregion Constructor

        /// <summary>
        /// Creates a <see cref="Session"/> from Xml.
        /// </summary>
        /// <param name="sessionXml">The <see cref="XElement"/> containing a Session.</param>
        /// <returns>
        /// The new session.
        /// </returns>
        public Session CreateFromXml(XElement sessionXml)
        {
            // Flat values are read first, in one object initializer. Only the four lock and expire
            // minute values, Type and IsIsolatedDomain pass an explicit fallback (0,
            // SessionType.Default, false); the other reads rely on the helpers' own handling of a
            // missing child. SessionInstance.Domain later checks Type for UnassociatedUser.
            Session session = new()
            {
                SessionToken = sessionXml.GetString(SessionXml.SessionToken),
                DefaultDomainKey = sessionXml.GetString(SessionXml.DefaultDomainKey),
                DefaultDomainUri = sessionXml.GetString(SessionXml.DefaultDomainUri),
                DefaultDomainResourceUri = sessionXml.GetString(SessionXml.DefaultDomainResourceUri),
                PasswordIsExpired = sessionXml.GetBool(SessionXml.PasswordIsExpired),
                GatewayUri = sessionXml.GetString(SessionXml.GatewayUri),
                GatewayServiceUri = sessionXml.GetString(SessionXml.GatewayServiceUri),
                CultureCode = sessionXml.GetString(SessionXml.CultureCode),
                FormattingCultureCode = sessionXml.GetString(SessionXml.FormattingCultureCode),
                DomainNotificationUri = sessionXml.GetString(SessionXml.DomainNotificationUri),
                PlatformBuild = sessionXml.GetString(SessionXml.PlatformBuild),
                ServiceVersion = sessionXml.GetInt(SessionXml.ServiceVersion),
                Environment = sessionXml.GetString(SessionXml.Environment),
                InactivityLockMinutes = sessionXml.GetInt(SessionXml.InactivityLockMinutes, 0),
                AbsoluteLockMinutes = sessionXml.GetInt(SessionXml.AbsoluteLockMinutes, 0),
                InactivityExpireMinutes = sessionXml.GetInt(SessionXml.InactivityExpireMinutes, 0),
                AbsoluteExpireMinutes = sessionXml.GetInt(SessionXml.AbsoluteExpireMinutes, 0),
                Username = sessionXml.GetString(SessionXml.Username),
                MinimumRequiredVersion = sessionXml.GetString(SessionXml.MinimumRequiredVersion),
                AppRepositoryEnabled = sessionXml.GetBool(SessionXml.AppRespositoryEnabled),
                ChatEnabled = sessionXml.GetBool(SessionXml.ChatEnabled),
                FileSyncEnabled = sessionXml.GetBool(SessionXml.FileSyncEnabled),
                OfflineEnabled = sessionXml.GetBool(SessionXml.OfflineEnabled),
                Render3dEnabled = sessionXml.GetBool(SessionXml.Render3dEnabled),
                InvitationsEnabled = sessionXml.GetBool(SessionXml.InvitationsEnabled),
                UserAuthenticationPublicKey = sessionXml.GetString(SessionXml.UserAuthenticationPublicKey),
                PinPasswordEnabled = sessionXml.GetBool(SessionXml.PinPasswordEnabled),
                HasPlatformLicense = sessionXml.GetBool(SessionXml.HasPlatformLicense),
                SupportEnabled = sessionXml.GetBool(SessionXml.SupportEnabled),
                PlatformBuildInfo = sessionXml.GetString(SessionXml.PlatformBuildInfo),
                AuthenticationDomainKey = sessionXml.GetString(SessionXml.AuthenticationDomainKey),
                Type = sessionXml.GetEnum<SessionType>(SessionXml.Type, SessionType.Default),
                IsIsolatedDomain = sessionXml.GetBool(SessionXml.IsIsolatedDomain, false)
            };

            // Each nested section below is optional. When Element returns null for an absent
            // child, the matching Session property keeps whatever value the new Session started
            // with. Element returns only the first child with a given name, so any repeated
            // section after the first is ignored.
            XElement timeZoneElement = sessionXml.Element(SessionXml.TimeZoneId);
            if (timeZoneElement != null)
            {
                // The whole TimeZoneId element is passed to the time zone loader, which does the
                // parsing.
                session.TimeZone = _timeZoneLoader.CreateFromXml(timeZoneElement);
            }

            XElement companyDomainElement = sessionXml.Element(SessionXml.CompanyDomains);
            if (companyDomainElement != null)
            {
                // AddRange appends to the list the new Session already holds rather than assigning
                // a new one, so Session must start with a non-null CompanyDomains list or this
                // line throws.
                session.CompanyDomains.AddRange(_domainLoader.CreateListFromXml(companyDomainElement));
            }

            // The personal, contact and community domains all use DomainLoader.CreateFromXml. When
            // no current domain is set, SessionInstance falls back to PersonalDomain and then
            // ContactDomain for the service URI and cluster. For UnassociatedUser sessions it uses
            // ContactDomain as its domain.
            XElement personalDomainElement = sessionXml.Element(SessionXml.PersonalDomain);
            if (personalDomainElement != null)
            {
                session.PersonalDomain = _domainLoader.CreateFromXml(personalDomainElement);
            }

            XElement contactDomainElement = sessionXml.Element(SessionXml.ContactDomain);
            if (contactDomainElement != null)
            {
                session.ContactDomain = _domainLoader.CreateFromXml(contactDomainElement);
            }

            XElement communityDomainElement = sessionXml.Element(SessionXml.CommunityDomain);
            if (communityDomainElement != null)
            {
                session.CommunityDomain = _domainLoader.CreateFromXml(communityDomainElement);
            }

            XElement domainProfilesElement = sessionXml.Element(SessionXml.DomainProfiles);
            if (domainProfilesElement != null)
            {
                // As with CompanyDomains, the profiles are appended to an existing list, so that
                // list must already be non-null.
                session.DomainProfiles.AddRange(_domainProfileLoader.CreateListFromXml(domainProfilesElement));
            }
            

            XElement domainFontDataElement = sessionXml.Element(SessionXml.DomainFontData);
            if (domainFontDataElement != null)
            {
                // Font data has no dedicated loader: the element is wrapped in a
                // PropertyCollection, and that collection is stored inside a new DomainFontData.
                PropertyCollection properties = new PropertyCollection(domainFontDataElement, "");
                session.DomainFontData = new DomainFontData(properties);
            }

            XElement startupPartition = sessionXml.Element(SessionXml.StartupPartition);
            if (startupPartition != null)
            {
                // The startup partition is parsed by the shared partition key loader.
                session.StartupPartition = _partitionKeyLoader.CreateFromXml(startupPartition);
            }

            XElement environmentSettingsXml = sessionXml.Element(SessionXml.EnvironmentSettings);
            if (environmentSettingsXml != null)
            {
                // Environment settings are appended to the Session's existing list, as the domains
                // and profiles are.
                session.EnvironmentSettings.AddRange(_settingLoader.CreateListFromXml(environmentSettingsXml));
            }

            return session;
        }

        /// <summary>
        /// Creates a <see cref="XElement"/> Xml from a <see cref="Session"/>.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <returns>
        /// The new <see cref="XElement"/> Xml.
        /// </returns>
        public XElement CreateXml(Session session)
        {
            // The root element is always named Session. CreateFromXml does not check the root
            // name, so it accepts any element whose children match.
            XElement sessionXml = new(SessionXml.Session);

            // Every flat value is passed to SetValue with no condition, including false flags and
            // zero minutes.
            sessionXml.SetValue(SessionXml.SessionToken, session.SessionToken);
            sessionXml.SetValue(SessionXml.DefaultDomainKey, session.DefaultDomainKey);
            sessionXml.SetValue(SessionXml.DefaultDomainUri, session.DefaultDomainUri);
            sessionXml.SetValue(SessionXml.DefaultDomainResourceUri, session.DefaultDomainResourceUri);
            // CreateXml writes these three personal domain values, but CreateFromXml does not read
            // them back, so a round trip through this class does not restore them.
            sessionXml.SetValue(SessionXml.PersonalDomainKey, session.PersonalDomainKey);
            sessionXml.SetValue(SessionXml.PersonalDomainUri, session.PersonalDomainUri);
            sessionXml.SetValue(SessionXml.PersonalDomainResourceUri, session.PersonalDomainResourceUri);
            sessionXml.SetValue(SessionXml.PasswordIsExpired, session.PasswordIsExpired);
            sessionXml.SetValue(SessionXml.GatewayUri, session.GatewayUri);
            sessionXml.SetValue(SessionXml.GatewayServiceUri, session.GatewayServiceUri);
            sessionXml.SetValue(SessionXml.CultureCode, session.CultureCode);
            sessionXml.SetValue(SessionXml.FormattingCultureCode, session.FormattingCultureCode);
            sessionXml.SetValue(SessionXml.DomainNotificationUri, session.DomainNotificationUri);
            sessionXml.SetValue(SessionXml.PlatformBuild, session.PlatformBuild);
            sessionXml.SetValue(SessionXml.ServiceVersion, session.ServiceVersion);
            sessionXml.SetValue(SessionXml.Environment, session.Environment);
            sessionXml.SetValue(SessionXml.InactivityLockMinutes, session.InactivityLockMinutes);
            sessionXml.SetValue(SessionXml.AbsoluteLockMinutes, session.AbsoluteLockMinutes);
            sessionXml.SetValue(SessionXml.InactivityExpireMinutes, session.InactivityExpireMinutes);
            sessionXml.SetValue(SessionXml.AbsoluteExpireMinutes, session.AbsoluteExpireMinutes);
            sessionXml.SetValue(SessionXml.Username, session.Username);
            sessionXml.SetValue(SessionXml.MinimumRequiredVersion, session.MinimumRequiredVersion);
            sessionXml.SetValue(SessionXml.AppRespositoryEnabled, session.AppRepositoryEnabled);
            sessionXml.SetValue(SessionXml.ChatEnabled, session.ChatEnabled);
            sessionXml.SetValue(SessionXml.FileSyncEnabled, session.FileSyncEnabled);
            sessionXml.SetValue(SessionXml.OfflineEnabled, session.OfflineEnabled);
            sessionXml.SetValue(SessionXml.Render3dEnabled, session.Render3dEnabled);
            sessionXml.SetValue(SessionXml.InvitationsEnabled, session.InvitationsEnabled);
            sessionXml.SetValue(SessionXml.UserAuthenticationPublicKey, session.UserAuthenticationPublicKey);
            sessionXml.SetValue(SessionXml.PinPasswordEnabled, session.PinPasswordEnabled);
            sessionXml.SetValue(SessionXml.HasPlatformLicense, session.HasPlatformLicense);
            sessionXml.SetValue(SessionXml.SupportEnabled, session.SupportEnabled);
            sessionXml.SetValue(SessionXml.PlatformBuildInfo, session.PlatformBuildInfo);
            sessionXml.SetValue(SessionXml.AuthenticationDomainKey, session.AuthenticationDomainKey);
            // Type is written through the same SetValue helper and read back with GetEnum, with
            // SessionType.Default as the fallback.
            sessionXml.SetValue(SessionXml.Type, session.Type);
            sessionXml.SetValue(SessionXml.IsIsolatedDomain, session.IsIsolatedDomain);
            // The time zone section is added for every session; the nested sections below are
            // added only when present.
            sessionXml.Add(_timeZoneLoader.CreateXml(session.TimeZone));

            if (session.CommunityDomain != null)
            {
                // Each domain element takes its name from the second argument. This matches the
                // name CreateFromXml looks up, so a written session can be read back with the same
                // constants.
                sessionXml.Add(_domainLoader.CreateXml(session.CommunityDomain, SessionXml.CommunityDomain));
            }

            if (session.PersonalDomain != null)
            {
                sessionXml.Add(_domainLoader.CreateXml(session.PersonalDomain, SessionXml.PersonalDomain));
            }

            if (session.ContactDomain != null)
            {
                sessionXml.Add(_domainLoader.CreateXml(session.ContactDomain, SessionXml.ContactDomain));
            }

            // The ?. and > 0 combine so that a null list yields null, and null > 0 is false. Both
            // null and empty lists are therefore left out, and the reader then keeps the list the
            // new Session starts with.
            if (session.CompanyDomains?.Count > 0)
            {
                sessionXml.Add(_domainLoader.CreateListXml(session.CompanyDomains, SessionXml.CompanyDomains));
            }

            if (session.DomainProfiles?.Count > 0)
            {
                sessionXml.Add(_domainProfileLoader.CreateListXml(session.DomainProfiles, SessionXml.DomainProfiles));
            }

            // The font properties produce their own element through PropertyCollection.CreateXml.
            // SessionXml.DomainFontData is not passed here, so the element name is whatever that
            // method writes.
            if (session.DomainFontData != null)
            {
                XElement propertiesXml = session.DomainFontData.Properties.CreateXml();
                sessionXml.Add(propertiesXml);
            }
            if (session.StartupPartition != null)
            {
                sessionXml.Add(_partitionKeyLoader.CreateXml(session.StartupPartition, SessionXml.StartupPartition));
            }
            
            
            // Only a null check applies here, so an empty settings list is still passed to
            // CreateListXml and added, unlike company domains and profiles.
            if (session.EnvironmentSettings != null)
            {
                sessionXml.Add(_settingLoader.CreateListXml(session.EnvironmentSettings, SessionXml.EnvironmentSettings));
            }

            return sessionXml;
        }
    }
}
