/*
 * Sub-client for the user's profiles, the company and office lookups, and the signature, plus the
 * data shapes those calls exchange. Profile routes sit under host/domains/userSettings with no
 * domain key slot, and the signature routes sit under host/account. ProfileInfo and SignatureInfo
 * each hold a file item that is excluded from JSON and carried instead as an XML string property.
 * That XML is built from the file item with FileItemLoader on first read and cached until either
 * side changes.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.file;
using alnevan.galnelio.file.loader;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.kpi.domain.internals.userSettings
{
    public class kpiAccountSettingsClient : kpiClient
    {
        public kpiAccountSettingsClient(kpiInternalClient kpiInternalClient) : base(kpiInternalClient)
        {

        }

        /// <summary>
        /// Returns one summary row per profile.
        /// </summary>
        public async Task<List<ProfilePreviewInfo>> GetUserProfilesPreviews()
        {
            kpiRoute route = CreateDefaultRoute("host/domains/userSettings/profiles");
            return await CreateServiceCall(route).Get<List<ProfilePreviewInfo>>();
        }

        /// <summary>
        /// The profile entity id fills a long-typed route slot.
        /// </summary>
        public async Task<ProfileInfo> GetUserProfileDetails(long entityId)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/userSettings/profile/{entityId:long}");
            route.AddRouteValue("entityId", entityId);
            return await CreateServiceCall(route).Get<ProfileInfo>();
        }

        /// <summary>
        /// Posts the whole ProfileInfo, including PictureXml, and returns the server's bool reply.
        /// </summary>
        public async Task<Boolean> SaveUserProfile(ProfileInfo profileInfo)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/userSettings/profile/save");
            return await CreateServiceCall(route).Post<Boolean, ProfileInfo>(profileInfo);
        }

        /// <summary>
        /// The company search is scoped to the profile entity. searchText fills the optional
        /// {searchText?} slot.
        /// </summary>
        public async Task<List<CompanyInfo>> GetCompanies(long profileEntityId, string searchText)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/userSettings/profile/companies/{entityId:long}/{searchText?}");
            route.AddRouteValue("entityId", profileEntityId);
            route.AddRouteValue("searchText", searchText);            
            return await CreateServiceCall(route).Get<List<CompanyInfo>>();
        }

        /// <summary>
        /// Same lookup pattern as GetCompanies, with the search scoped to a company entity.
        /// </summary>
        public async Task<List<OfficeInfo>> GetOffices(long companyEntityId, string searchText)
        {
            kpiRoute route = CreateDefaultRoute("host/domains/userSettings/profile/offices/{entityId:long}/{searchText?}");
            route.AddRouteValue("entityId", companyEntityId);
            route.AddRouteValue("searchText", searchText);
            return await CreateServiceCall(route).Get<List<OfficeInfo>>();
        }

        public async Task<SignatureInfo> GetSignature()
        {
            kpiRoute route = CreateDefaultRoute("host/account/signature/get");
            return await CreateServiceCall(route).Get<SignatureInfo>();
        }

        /// <summary>
        /// Posts the whole SignatureInfo, including ImageXml and StampImage, and returns the
        /// server's bool reply.
        /// </summary>
        public async Task<Boolean> SetSignature(SignatureInfo signatureInfo )
        {
            kpiRoute route = CreateDefaultRoute("host/account/signature/save");
            return await CreateServiceCall(route).Post<Boolean, SignatureInfo>(signatureInfo);
        }
    }

    public class ProfilePreviewInfo
    {
        public string Name { get; set; }

        public string Company { get; set; }

        public string Office { get; set; }

        public string Title { get; set; }

        public string Email { get; set; }

        public Boolean Published { get; set; }

        public EntityKey Key { get; set; }
    }

    public class ProfileInfo
    {
        public Boolean Published { get; set; }

        public String Prefix { get; set; }

        public String FirstName { get; set; }

        public String MiddleName { get; set; }

        public String LastName { get; set; }

        public String Suffix { get; set; }

        public String Title { get; set; }

        public EntityKey CompanyKey { get; set; }

        public String CompanyLabel { get; set; }

        public EntityKey OfficeKey { get; set; }

        public String OfficeLabel { get; set; }

        /// <summary>
        /// Backing field for Picture. Assigning a different item clears the cached XML so that
        /// PictureXml is rebuilt.
        /// </summary>
        private FileItem _picture = null;
        [JsonIgnore]
        public FileItem Picture { get { return _picture; } set { if (_picture != value) { _picture = value; _pictureXml = null; } } }

        private string _pictureXml = null;

        /// <summary>
        /// JSON-visible form of Picture. The getter builds the XML on the first read after Picture
        /// changes and returns the cached string until then. The setter parses the given XML into a
        /// new FileItem, or clears Picture when given null. The != check skips re-parsing when the
        /// same string is assigned again.
        /// </summary>
        public string PictureXml
        {
            get
            {
                if (Picture == null) return null;
                if (_pictureXml == null)
                {
                    // These paths are cleared on the Picture object itself, not on a copy, before
                    // the XML is made, so reading PictureXml changes Picture.
                    Picture.StoragePath = null;
                    Picture.RenderStoragePath = null;
                    _pictureXml = new FileItemLoader().CreateXml(Picture).ToString();
                }
                return _pictureXml;
            }
            set
            {
                if (this._pictureXml != value)
                {
                    _pictureXml = value;
                    // Assigns _picture directly so that the Picture setter does not clear the XML
                    // that was just stored.
                    _picture = _pictureXml == null ? null : new FileItemLoader().CreateFromXml(System.Xml.Linq.XElement.Parse(_pictureXml));
                }
            }
        }

        public String Email { get; set; }

        public String Direct { get; set; }

        public String Mobile { get; set; }

        public String Fax { get; set; }

        public String Twitter { get; set; }

        public String Facebook { get; set; }

        public String LinkedIn { get; set; }

        public EntityKey Key { get; set; }
    }
    
    public class SignatureInfo
    {
        public String SignatureBlock { get; set; }

        public String Pin { get; set; }

        public String ConfirmPin { get; set; }

        /// <summary>
        /// Backing field for Image. Assigning a different item drops the cached ImageXml.
        /// </summary>
        private FileItem _image = null;
        [JsonIgnore]
        public FileItem Image { get { return _image; } set { if (_image != value) { _image = value; this._imageXml = null; } } }

        private string _imageXml = null;

        /// <summary>
        /// Same lazy XML pattern as ProfileInfo.PictureXml, except that the storage paths are left
        /// as they are.
        /// </summary>
        public string ImageXml
        {
            get
            {
                if (Image == null) return null;
                if (_imageXml == null) _imageXml = new FileItemLoader().CreateXml(Image).ToString();
                return _imageXml;
            }
            set
            {
                if (this._imageXml != value)
                {
                    _imageXml = value;
                    // Writes the backing field directly so that the XML just set stays cached.
                    _image = _imageXml == null ? null : new FileItemLoader().CreateFromXml(System.Xml.Linq.XElement.Parse(_imageXml));
                }
            }
        }

        /// <summary>
        /// Carried as a storage file object directly, not through XML like Image.
        /// </summary>
        public alnevan.galnelio.storage.StorageFile StampImage { get; set; }
    }

    /// <summary>
    /// Label and key pair returned by the company search; OfficeInfo below has the same shape for
    /// the office search.
    /// </summary>
    public class CompanyInfo
    {
        public string Label { get; set; }
        public EntityKey Key { get; set; }
    }

    public class OfficeInfo
    {
        public string Label { get; set; }
        public EntityKey Key { get; set; }
    }
}
