using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using alnevan.galnelio.session;
using alnevan.galnelio.entity;
using alnevan.galnelio.common;
using alnevan.galnelio.report;
using alnevan.galnelio.utility;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.data;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Static helpers that build resource URIs for files and reports, sort file types by extension,
    /// size and name, and map file records to FileItem objects and back.
    /// </summary>
    public static class FileHelper
    {
        #region Constants
        /// <summary>
        /// Picks which resource endpoint buildUri targets. Each member has one matching format
        /// constant below.
        /// </summary>
        private enum FileItemUriType
        {
            Binary,
            Download,
            DownloadZip,
            DownloadZipWithManifest,
            DownloadReferencesZip,
            QuickViewPage,
            FilePdfDocument,
            Bfx,
            GetBax,
            UpdateBax,
            ReportPage,
            ReportPdfDocument,
            FileThumbnail,
            ReportExcel2007Document
        }

        /// <summary>
        /// The limit is inclusive: a file of exactly 5,000,000 bytes can still be indexed.
        /// </summary>
        public const long MAX_INDEXABLE_FILE_SIZE_IN_BYTES = 5000000L;

        /// <summary>
        /// This is the set FileNameIsValid rejects. FileNameUnsupportedCharactersLabel keeps its
        /// own copy of the same characters, so the two must be changed together.
        /// </summary>
        public static readonly string FileNameUnsupportedCharacters = "\\/:*?<>|\"";

        /// <summary>
        /// Maximum length, extension included, that scrubString truncates a cleaned file name to.
        /// </summary>
        private const int _fileNameMax = 250;

        private  const string _binaryUriFormat = "{resourceUri}/File?p={p}";
        private const string _bfxUriFormat = "{resourceUri}/Bfx?p={p}";
        private const string _getBaxUriFormat = "{resourceUri}/Bax?p={p}";
        private const string _updateBaxUriFormat = "{resourceUri}/BaxUpdate?p={p}";
        private const string _downloadUriFormat = "{resourceUri}/Download?p={p}";
        private const string _quickViewPageUriFormat = "{resourceUri}/QuickViewPage?p={p}&page={page}";
        private const string _reportPageUriFormat = "{resourceUri}/ReportPage?p={p}&page={page}";
        private const string _filePdfUriFormat = "{resourceUri}/DocumentPdf?p={p}";
        private const string _reportPdfUriFormat = "{resourceUri}/ReportPdf?p={p}&reportName={reportName}";
        private const string _reportExcel2007UriFormat = "{resourceUri}/ReportExcel2007?p={p}";
        private const string _downloadReferencesZipUriFormat = "{resourceUri}/ReferencesZip?p={p}&resourceName={resourceName}";
        /// <summary>
        /// {resourceName} and {includeMarkups} are not filled by buildUri; CreateDownloadZipUri
        /// replaces them after the call.
        /// </summary>
        private const string _downloadZipUriFormat = "{resourceUri}/ZipDownload?p={p}&resourceName={resourceName}&includeMarkups={includeMarkups}";
        private const string _downloadZipWithManifestUriFormat = "{resourceUri}/ZipDownloadWithManifest?p={p}&resourceName={resourceName}";
        private const string _fileThumbnailUriFormat = "{resourceUri}/FileThumbnail?p={p}";

        public const string FolderPathSeperator = "\\";

        #region Markups
        /// <summary>
        /// Entries are lower case because IsMarkupEnabled lower-cases the extension before the
        /// lookup; an upper-case entry here would never match.
        /// </summary>
        private static readonly string[] _supportedMarkupFileTypes = { "doc", "docm", "xls", 
														    "ppt", "pdf", "000", "906", "907", 
					 										"bmp", "cal", "ccz", "cg4", "cgm", 
					 										"cit", "cmi", "mi", "dcx", "dft", 
					 										"dg", "dgn", "dgn7", "dif", "dwf", 
					 										"dwg", "dx", "dxf", "edc", "edm", 
					 										"ftk", "g3", "g4", "gp4", "igs", 
					 										"iso", "jpg", "jpeg", "mil", "mot",
					 										"mvs", "pcx", "plt", "prt", "ps", 
					 										"rlc", "rle", "rnl", "slddrw",
                                                            "tif", "tiff", "dsn", "txt", 
					 										"png", "hgl", "apx", "gif", "cc", 
					 										"psd", "isf", "stl", "vrl", "sldprt", 
                                                            "3ds", "docx", "pptx", "pptm", "xlsx", 
                                                            "xlsm", "mpp", "vsd" };

        #endregion

        #region Fulltext

        /// <summary>
        /// Lower case for the same reason: IsFullTextIndexable lower-cases the extension before
        /// checking.
        /// </summary>
        private static string[] _supportedFullTextCADFileTypes = { "dwf", "dwfx", "dgn" };

        #endregion

        #region Rendering 

        private const string _fileItemMarkupFileNameNoExtensionFmt = "{0}_Markups";

        /// <summary>
        /// Lower-case entries are matched against lower-cased input by the render checks. Plain
        /// Contains is case-sensitive, so casing here matters.
        /// </summary>
        private static string[] _asposeRenderExtensions = { "txt", "mpp", "vsd", "vsdx", "vsdm", "docx", "docm", "doc", "msg", "rtf", "xlsx", "xlsm", "xls", "xlsb", "csv",
                                                            "pptx", "pptm", "ppt", "ppsx", "png", "bmp", "jpg", "jpeg", "jp2", "tiff", "tif", "gif", "eps", "ps", "xps", "dwf", "dwfx",
                                                            "dwg", "dxf", "plt", "igs", "iges" };
        private static string[] _vimRenderExtensions = { "vim" };
        /// <summary>
        /// "dgn" and "stl" also appear in other lists, so one extension can count as both
        /// 3D-renderable and markup- or index-capable.
        /// </summary>
        private static string[] _forgeExtensions = {"skp", "rvt", "nwd", "ifc", "dgn", "iam", "stl"};
        #endregion

        #region Media
        private static string[] _videoExtensions = { "mp4", "webm", "mov" };
        private static string[] _audioExtensions = { "mp3", "wav", "m4a", "aac", "ogg", "oga" };
        #endregion

        //Static application level objects used
        private static string[] _rasterImageExtensions = { "PNG", "BMP", "JPG", "JPEG", "TIFF", "TIF", "GIF", "JP2" };
        /// <summary>
        /// Upper case here, but lookups use OrdinalIgnoreCase, so the input casing does not matter.
        /// </summary>
        private static string[] _cadImageExtensions = { "DWF", "DWFX", "DXF", "DWG", "PLT", "IGS", "IGES" };

        private static string[] _imageExtensions = { "JPG", "JPEG", "GIF", "PNG", "BMP", "TIF", "TIFF" };


        /// <summary>
        /// A character class built from the platform's invalid file-name characters. Regex.Escape
        /// keeps characters such as "\" and "|" literal inside the brackets. Compiled once and
        /// shared by every scrubString call that asks for system rules.
        /// </summary>
        private static readonly System.Text.RegularExpressions.Regex invalidFileNameCharsRegEx = new System.Text.RegularExpressions.Regex(
                            $"[{System.Text.RegularExpressions.Regex.Escape(new string(Path.GetInvalidFileNameChars()))}]", System.Text.RegularExpressions.RegexOptions.CultureInvariant | System.Text.RegularExpressions.RegexOptions.Compiled | System.Text.RegularExpressions.RegexOptions.Singleline);

        #endregion
        #region Properties
        /// <summary>
        /// Builds a display label by putting a space after each unsupported character, including
        /// the last one, so the result ends with a trailing space.
        /// </summary>
        public static string FileNameUnsupportedCharactersLabel
        {
            get
            {
                string characters = "\\/:*?<>|\"";
                char[] characterArray = characters.ToCharArray();
                StringBuilder sb = new StringBuilder();
                foreach (char c in characterArray)
                {
                    sb.Append(c.ToString() + " ");
                }

                return sb.ToString();
            }
        }

        #endregion

        #region build URIs

        /// <summary>
        /// Builds a fully qualified URI of the supplied type for the supplied file. 
        /// </summary>
        /// <remarks>
        /// <para>Passing a value of FileItemUriType.Binary creates a URI for the 'File?' command.</para>
        /// <para>Passing a value of FileItemUriType.Download creates a URI for the 'Download?' command.</para>
        /// </remarks>  
        ///
        /// <param name="uriType">The FileItemUriType.</param>
        ///
        /// <param name="fileGuid">The Guid of the file for which to create the URI.</param>
        ///
		/// <param name="resourceUri">The current domain resource url</param>
		///
		/// <param name="sessionToken">The current sesion token</param>
		///
		/// <param name="domainShareId">The current Domain Share Id</param>
		///
		/// <param name="domainKey">The current Domain Key</param> 
		/// 
		/// <param name="resourceFormat">The format of the requested resource.</param>
	    ///
        /// <returns>A string representing the URI, or null for an unknown URI type.</returns>
        private static string buildUri(int serviceVersion, long cluster, FileItemUriType uriType, Guid fileGuid, string resourceUri, string sessionToken, string domainShareId, string domainKey, ResourceContext resourceContext, ResourceFormat resourceFormat, string timeStampString = null, string appName = null, string batchId = null, string batchFileName = null, string reportName = null)
        {
            // When URL rewriting is on, the configured path key is swapped for its value before
            // anything else, so every URI built below carries the rewritten path.
            if (DomainResourceServiceFactory.UrlRewritingEnabled)
            {
                resourceUri = resourceUri.Replace(DomainResourceServiceFactory.UrlRewritePath.Key, DomainResourceServiceFactory.UrlRewritePath.Value);
            }

            // Every link type carries the same request object in its p query value, so the server
            // gets the file, domain, share, session, context and format from that one value.
            FileRequest fileRequest = new FileRequest()
            {
                AppName = appName,
                ResourceGuid = fileGuid.ToString(),
                DomainKey = domainKey,
                DomainShareId = domainShareId,
                ResourceContext = resourceContext.ToString(),
                ResourceFormat = resourceFormat.ToString(),
                BatchId = batchId,
                BatchFileName = batchFileName,
                SessionToken = sessionToken,
                Timestamp = timeStampString
            };

            string baseAddress = resourceUri.EndsWith("/") ? resourceUri.Substring(0, resourceUri.Length - 1) : resourceUri;

            // Only {resourceUri}, {p} and, for report PDFs, {reportName} are filled here.
            // {resourceName} and {includeMarkups} stay in the string for the caller to replace.
            switch (uriType)
            {
                case FileItemUriType.Binary:
                    {
                        return _binaryUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.Bfx:
                    {
                        return _bfxUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.GetBax:
                    {
                        return _getBaxUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.UpdateBax:
                    {
                        return _updateBaxUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.Download:
                    {
                        return _downloadUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.QuickViewPage:
                    {
                        return _quickViewPageUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.ReportPage:
                    {
                        return _reportPageUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.FilePdfDocument:
                    {
                        return _filePdfUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.ReportPdfDocument:
                    {
                        // The report name goes in exactly as given, with no URL encoding at this
                        // point.
                        return _reportPdfUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString()).Replace("{reportName}", reportName);
                    }

                case FileItemUriType.ReportExcel2007Document:
                    {
                        return _reportExcel2007UriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.DownloadReferencesZip:
                    {
                        return _downloadReferencesZipUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.DownloadZip:
                    {
                        return _downloadZipUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }
                case FileItemUriType.DownloadZipWithManifest:
                    {
                        return _downloadZipWithManifestUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                case FileItemUriType.FileThumbnail:
                    {
                        return _fileThumbnailUriFormat.Replace("{resourceUri}", baseAddress).Replace("{p}", fileRequest.ToString());
                    }

                // Any type without a case gives null. Callers that call Replace on the result
                // would then throw a NullReferenceException.
                default:
                    {
                        return null;
                    }
            }

        }

        /// <summary>
        /// Returns null for a null file. The session is used without a null check.
        /// </summary>
        public static string CreateBfxUri(FileItem fileItem, SessionInstance session)
        {
            if (fileItem == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);
            // Always uses Domain context and PDF format, whatever the file's own type.
            return buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.Bfx, fileItem.Guid, resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Pdf);
        }

        public static string CreateGetBaxUri(int serviceVersion, long cluster, FileItem fileItem, string domainKey, string domainShareId, string sessionToken, string resourceUri, ResourceFormat resourceFormat)
        {
            if (fileItem == null)
            {
                return null;
            }

            return buildUri(serviceVersion, cluster, FileItemUriType.GetBax, fileItem.Guid, resourceUri, sessionToken, domainShareId, domainKey, ResourceContext.Domain, resourceFormat);
        }
        public static string CreateBaxUpdateUri(int serviceVersion, long cluster, FileItem fileItem, string domainKey, string domainShareId, string sessionToken, string resourceUri, string timeStampString, ResourceFormat resourceFormat)
        {
            if (fileItem == null)
            {
                return null;
            }
            return buildUri(serviceVersion, cluster, FileItemUriType.UpdateBax, fileItem.Guid, resourceUri, sessionToken, domainShareId, domainKey, ResourceContext.Domain, resourceFormat, timeStampString);
        }

        /// <summary>
        /// Shorthand that uses ResourceFormat.Default.
        /// </summary>
        public static string CreateBinaryUri(FileItem fileItem, SessionInstance session) { return CreateBinaryUri(fileItem, session, ResourceFormat.Default); }

        public static string CreateBinaryUri(FileItem fileItem, SessionInstance session, ResourceFormat resourceFormat)
        {
            // A null file gives null before the session overload runs; that overload then does its
            // own null check on the session.
            return fileItem == null ? null : CreateBinaryUri(session,ResourceContext.Domain, resourceFormat, fileItem.Guid);
        }

        public static string CreateBinaryUri(SessionInstance session, Guid fileGuid) { return CreateBinaryUri(session, ResourceContext.Domain, ResourceFormat.Default, fileGuid); }

        public static string CreateBinaryUri(int serviceVersion, long cluster, FileItem fileItem, string domainKey, string domainShareId, string sessionToken, string resourceUri, ResourceFormat resourceFormat)
        {
            if (fileItem == null)
            {
                return null;
            }

            return buildUri(serviceVersion, cluster, FileItemUriType.Binary, fileItem.Guid, resourceUri, sessionToken, domainShareId, domainKey, ResourceContext.Domain, resourceFormat);
        }

        /// <summary>
        /// Only the session is null-checked here, because a Guid can never be null.
        /// </summary>
        public static string CreateBinaryUri(SessionInstance session, ResourceContext resourceContext, ResourceFormat resourceFormat, Guid fileGuid)
        {


            if (session == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);
            return buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.Binary, fileGuid, resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, resourceContext, resourceFormat);
        }

        /// <summary>
        /// The trailing "/" is removed again in buildUri, so the format strings can always start
        /// with "/".
        /// </summary>
        private static string createResourceUri(SessionInstance session)
        {
            return session.GetDomainServiceUri(session.Domain) + "/domainresource/";
        }
        /// <summary>
        /// Storage files are not addressed by Guid. The link comes from the account client's
        /// storage service, not from buildUri.
        /// </summary>
        public static string CreateDownloadUri(long storageId, long storageFileId, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }
            var client = new alnevan.galnelio.kpi.account.kpiAccountClient(alnevan.galnelio.kpi.kpiClientContext.CreateForAccount(session, (string)null));
            return client.Storage().GetDownloadUri(storageId, storageFileId);
        }

        public static string CreateResourceStreamUri(long storageId, long storageFileId, ResourceFormat resourceFormat, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }
            var client = new alnevan.galnelio.kpi.account.kpiAccountClient(alnevan.galnelio.kpi.kpiClientContext.CreateForAccount(session, (string)null));
            return client.Storage().ResourceStreamUri(storageId, storageFileId, resourceFormat);
        }

        public static string CreateDownloadUri(FileItem fileItem, SessionInstance session) { return CreateDownloadUri(fileItem, session, ResourceFormat.Default); }

        /// <summary>
        /// Returns null when either the file or the session is null.
        /// </summary>
        public static string CreateDownloadUri(FileItem fileItem, SessionInstance session, ResourceFormat resourceFormat)
        {
            if (fileItem == null || session == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);
            return buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.Download, fileItem.Guid, resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, resourceFormat);
        }

        /// <summary>
        /// Guid.Empty goes in as the resource Guid because this request is for a named set, not a
        /// single file. The domain key is read from session.Domain.Key rather than
        /// CurrentDomainKey.
        /// </summary>
        public static string CreateDownloadReferencesZipUri(string resourceName, SessionInstance session, string appName)
        {
            string resourceUri = createResourceUri(session);
            string uri = buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.DownloadReferencesZip,
                new Guid(), resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.Domain.Key, ResourceContext.Domain, ResourceFormat.Default, null, appName);
            // The resource name is URL-encoded before it replaces the placeholder, so names with
            // spaces or "&" do not break the query string.
            return uri.Replace("{resourceName}", StringHelper.UrlEncode(resourceName));
        }

        /// <summary>
        /// Same as the references zip, plus an includeMarkups flag.
        /// </summary>
        public static string CreateDownloadZipUri(string resourceName, bool includeMarkups, SessionInstance session, string appName)
        {
            string resourceUri = createResourceUri(session);
            string uri = buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.DownloadZip,
                new Guid(), resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.Domain.Key, ResourceContext.Domain, ResourceFormat.Default, null, appName);
            // bool.ToString() writes "True" or "False", and that exact text goes into the query.
            return uri.Replace("{resourceName}", StringHelper.UrlEncode(resourceName)).Replace("{includeMarkups}", includeMarkups.ToString());
        }

        public static string CreateDownloadZipWithManifestUri(string resourceName, SessionInstance session, string appName)
        {
            string resourceUri = createResourceUri(session);
            string uri = buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.DownloadZipWithManifest,
                new Guid(), resourceUri, session.CurrentSessionToken,
                session.DomainShareId, session.Domain.Key, ResourceContext.Domain, ResourceFormat.Default, null, appName);
            return uri.Replace("{resourceName}", StringHelper.UrlEncode(resourceName));
        }
        
        /// <summary>
        /// In a query string, "+" decodes as a space, so it is written as "%2B" to keep a literal
        /// plus. A null input comes back as null.
        /// </summary>
        public static string ReplaceSpecialURLCharacters(string value) 
        {
            if (value?.Contains("+") == true)
            {
                value = value.Replace("+", "%2B");
            }
            return value;
        }

        /// <summary>
        /// Only the session is checked; a null fileItem throws when its Guid is read.
        /// </summary>
        public static string CreateQuickViewPageViewUri(FileItem fileItem, SessionInstance session, int page)
        {

            if (session == null)
            {
                return null;
            }

            var resourceUri = createResourceUri(session);
            var path = buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.QuickViewPage, fileItem.Guid, resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            return path.Replace("{page}", page.ToString());
        }

        public static string CreateReportPageViewUri(ReportItem reportItem, SessionInstance session, int page)
        {

            if (session == null)
            {
                return null;
            }

            var resourceUri = createResourceUri(session);
            var path = buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.ReportPage, reportItem.Guid, resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
            return path.Replace("{page}", page.ToString());
        }



        /// <summary>
        /// The session is checked but the file is not, so a null file throws.
        /// </summary>
        public static string CreateFilePdfDocumentUri(FileItem fileItem, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);

            // A batch file name is sent only when the file has a BatchId. In that case
            // BatchFileName is used if present, otherwise FileName.
            return buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.FilePdfDocument, fileItem.Guid,
                                resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default,
                                null, null, fileItem.BatchId,
                                fileItem.BatchId == null ? null : (fileItem.BatchFileName != null ? fileItem.BatchFileName : fileItem.FileName)
                                );
        }

        public static string CreateReportPdfDocumentUri(ReportItem reportItem, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);
            // The report title is passed as reportName and goes into the URI unencoded.
            return buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.ReportPdfDocument, reportItem.Guid, resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default, null, null, null, null, reportItem.Title);
        }

        public static string CreateReportExcel2007DocumentUri(ReportItem reportItem, SessionInstance session)
        {
            if (session == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);
            return buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.ReportExcel2007Document, reportItem.Guid, resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, ResourceFormat.Default);
 
        }




        /// <summary>
        /// A null fileItem throws here because its Guid is read before the inner null check.
        /// </summary>
        public static string CreateFileThumbnailUri(FileItem fileItem, SessionInstance session, ResourceFormat thumbnailSize)
        {
            return CreateFileThumbnailUri(fileItem.Guid, session, thumbnailSize);
        }
        public static string CreateFileThumbnailUri(Guid fileGuid, SessionInstance session, ResourceFormat thumbnailSize)
        {
            if (session == null)
            {
                return null;
            }

            string resourceUri = createResourceUri(session);

            // This starting value is always replaced by the switch below.
            ResourceFormat resourceFormat = ResourceFormat.SmallThumbnail;
            switch (thumbnailSize)
            {
                case ResourceFormat.SmallThumbnail:
                    resourceFormat = ResourceFormat.SmallThumbnail;
                    break;
                case ResourceFormat.MediumThumbnail:
                    resourceFormat = ResourceFormat.MediumThumbnail;
                    break;
                case ResourceFormat.LargeThumbnail:
                    resourceFormat = ResourceFormat.LargeThumbnail;
                    break;
                // Any value that is not a thumbnail size, such as Default or Pdf, falls back to
                // the medium thumbnail.
                default:
                    resourceFormat = ResourceFormat.MediumThumbnail;
                    break;
            }

            return buildUri(session.Session.ServiceVersion, session.CurrentCluster, FileItemUriType.FileThumbnail, fileGuid,
                                resourceUri, session.CurrentSessionToken, session.DomainShareId, session.CurrentDomainKey, ResourceContext.Domain, resourceFormat);
        }

        #endregion

        /// <summary>
        /// A null or empty comment leaves the entity as it is, so any comment already on it is not
        /// cleared.
        /// </summary>
        public static void SetSaveFileComments(Entity saveFileEntity, string userComments)
        {
            if (!String.IsNullOrEmpty(userComments))
            {
                saveFileEntity.SetValueText(Constants.EntityAttributeName.Comments, userComments);
            }
        }

        /// <summary>
        /// Ensures the supplied fileName string does not contain unuspported characters
        /// </summary>
        /// <remarks>
        /// </remarks>
        /// <param name="fileName">The value to check</param>
        /// <returns>The Boolean value indicating whether the supplied string is a valid file name</returns> 
        public static bool FileNameIsValid(string fileName)
        {
            return fileName.IndexOfAny(FileNameUnsupportedCharacters.ToCharArray()) == -1;
        }

        /// <summary>
        /// Returns the file extension component portion of the supplied file name
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <returns>The file extension</returns>
        public static string GetFileExtension(string fileName)
        {
            return (fileName != null && fileName.Contains(".") && !fileName.EndsWith(".")) ? fileName.Substring(fileName.LastIndexOf(".") + 1).ToUpper() : null;
        }

        /// <summary>
        /// Returns whether or not the supplied file item is a docx file 
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem is a docx file</returns>
        public static bool IsDocxFile(FileItem file)
        {
            // Compares with ToUpper, so "docx", "Docx" and "DOCX" all match. A null file throws.
            return file.Extension != null && file.Extension.ToUpper() == "DOCX";
        }

        /// <summary>
        ///  Returns whether or not the supplied file item is a Microsoft Excel workbook
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem represents a Microsoft Excel workbook</returns>
        public static bool IsXlsxFile(FileItem file)
        {
            return IsXlsxFile(file.Extension);
        }

        /// <summary>
        ///  Returns whether or not the supplied file item is a Microsoft Word document
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem is a Microsoft Word document</returns>
        public static bool IsMsWordFile(FileItem file)
        {
            return IsMsWordFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a Microsoft Word file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsMsWordFile(string fileExtension)
        {
            // TXT counts as a Word file here, so IsFullTextIndexable and any other caller treat
            // text files as Word.
            return fileExtension != null && 
                    (fileExtension.ToUpper() == "DOCX" ||
                     fileExtension.ToUpper() == "DOCM" ||
                     fileExtension.ToUpper() == "DOTX" ||
                     fileExtension.ToUpper() == "DOTM" ||
                     fileExtension.ToUpper() == "DOC" ||
                     fileExtension.ToUpper() == "DOT" ||
                     fileExtension.ToUpper() == "TXT");     // TXT file also listed here since in Comments we need to convert them to a Word doc in order to be displayed properly.
        }

        /// <summary>
        ///  Returns whether or not the supplied file item is a TEXT document
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem is a Text document</returns>
        public static bool IsTxtFile(FileItem file)
        {
            return IsTxtFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a TEXT file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsTxtFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "TXT";
        }

        /// <summary>
        /// Returns whether or not the supplied file item is a CSV file
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem represents a CSV file</returns>
        public static bool IsCsvFile(FileItem file)
        {
            return IsCsvFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a CSV file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsCsvFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "CSV";
        }


        /// <summary>
        /// Returns whether or not the supplied file item is a Microsoft Outlook MSG (email) file
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem represents a Microsoft Outlook File</returns>
        public static bool IsMsgFile(FileItem file)
        {
            return IsMsgFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a MSG (Outlook/Mail) file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsMsgFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "MSG";
        }

        /// <summary>
        /// Returns whether or not the supplied file item is an RTF (Rich Text) file
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem represents a RTF file</returns>
        public static bool IsRtfFile(FileItem file)
        {
            return IsRtfFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a RTF (Rich Text Format) file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsRtfFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "RTF";
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a Microsoft Project file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsMsProjectFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "MPP";
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a Microsoft Visio file 
        /// </summary>
        /// <param name="fileItem">The FileItem instance to check</param>
        /// <returns></returns>
        public static bool IsMsVisioFile(FileItem fileItem)
        {
            return IsMsVisioFile(fileItem.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a Microsoft Visio file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsMsVisioFile(string fileExtension)
        {
            return fileExtension != null &&
                (fileExtension.ToUpper() == "VSD" ||
                 fileExtension.ToUpper() == "VSDX" ||
                 fileExtension.ToUpper() == "VSDM");
        }

        /// <summary>
        /// Returns whether or not the supplied file item is a PDF
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem is a PDF</returns>
        public static bool IsPdfFile(FileItem file)
        {
            return IsPdfFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a PDF 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsPdfFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "PDF";
        }

        /// <summary>
        /// Returns whether or not the supplied file extension represents a ZIP file
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied file extension represents a ZIP file</returns>
        public static bool IsZipFile(string fileExtension)
        {
            return fileExtension != null && (fileExtension.ToUpper() == "ZIP");
        }

        /// <summary>
        /// Returns whether or not the supplied file item is an image file
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem represents an image file</returns>
        public static bool IsRasterImageFile(FileItem file)
        {
            return IsRasterImageFile(file.Extension);
        }

        /// <summary>
        /// Returns whether or not the supplied file extension is a valid M$ Excel file extension
        /// </summary>
        /// <param name="fileExtension">The file extension to Check</param>
        /// <returns>A Boolean value indicating whether or not the supplied file extension represents a valid M$ Excel file extension</returns>
        public static bool IsXlsxFile(string fileExtension)
        {
            // XLS is not included; IsMsExcelFile adds it.
            return fileExtension != null && (fileExtension.ToUpper() == "XLSX" || fileExtension.ToUpper() == "XLSM" || fileExtension.ToUpper() == "XLSB");
        }
        /// <summary>
        /// Returns whether or not the supplied file item is a Microsoft Excel file
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem is a Microsoft Excel file</returns>
        public static bool IsMsExcelFile(FileItem file)
        {
            return IsMsExcelFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// an Excel workbook 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsMsExcelFile(string fileExtension)
        {
            return fileExtension != null &&
                    (IsXlsxFile(fileExtension) ||
                    fileExtension.ToUpper() == "XLS");
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a PNG file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsPngFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "PNG";
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a BMP (Bitmap) file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsBmpFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "BMP";
        }
        /// <summary>
        /// Returns whether or not the supplied file item is a Microsoft Power Point file
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem is a Microsoft Power Point file</returns>
        public static bool IsMsPowerPointFile(FileItem file)
        {
            return IsMsPowerPointFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// a Microsoft PowerPoint file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsMsPowerPointFile(string fileExtension)
        {
            return fileExtension != null &&
                   (fileExtension.ToUpper() == "PPTX" ||
                    fileExtension.ToUpper() == "PPTM" ||
                    fileExtension.ToUpper() == "PPT" ||
                    fileExtension.ToUpper() == "PPSX");
        }

        /// <summary>
        /// Returns whether or not the supplied file item is a XPS file
        /// </summary>
        /// <param name="file">The FileItem instance to check</param>
        /// <returns>A Boolean value indicating whether or not the supplied FileItem is a XPS file</returns>
        public static bool IsXpsFile(FileItem file)
        {
            return IsXpsFile(file.Extension);
        }

        /// <summary>
        /// Indicates whether or not a file extension represents
        /// an XPS file 
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns></returns>
        public static bool IsXpsFile(string fileExtension)
        {
            return fileExtension != null && fileExtension.ToUpper() == "XPS";
        }

        /// <summary>
        /// Returns whether or not the supplied file item is a PostScript file
        /// </summary>
        /// <param name="file">The file item to check</param>
        /// <returns>A Boolean value</returns>
        public static bool IsEpsFile(FileItem file)
        {
            return IsEpsFile(file.Extension);
        }

        /// <summary>
        /// Returns whether or not the supplied string is a PostScript file extension
        /// </summary>
        /// <param name="fileExtension">The file extension string to check</param>
        /// <returns>A Boolean value</returns>
        public static bool IsEpsFile(string fileExtension)
        {
            // Both "EPS" and "PS" count as PostScript.
            return fileExtension != null && (fileExtension.ToUpper() == "EPS" || fileExtension.ToUpper() == "PS");
        }

        /// <summary>
        /// Determines whether the input string is a raster image
        /// </summary>
        /// <param name="fileExtension">The file extension string to check</param>
        /// <returns>A Boolean value</returns>
        public static bool IsRasterImageFile(string fileExtension)
        {
            // The match ignores case, so "png" and "PNG" both match. Leading dots are not trimmed,
            // so ".png" does not match.
            return fileExtension != null && _rasterImageExtensions.Contains(fileExtension, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Determines whether the input string is a CAD format like DWF, DXF, DWG, IGS, IGES and PLT
        /// </summary>
        /// <param name="fileExtension">The file extension string to check</param>
        /// <returns>A Boolean value</returns>
        public static bool IsCADImageFile(string fileExtension)
        {
            return fileExtension != null && _cadImageExtensions.Contains(fileExtension, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns whether the supplied string is an image file
        /// </summary>
        /// <param name="fileExtension">The file extension to check</param>
        /// <returns>A Boolean value</returns>
        public static bool IsImageFile(string fileExtension)
        {
            return fileExtension != null && _imageExtensions.Contains(fileExtension, StringComparer.OrdinalIgnoreCase);
        }
       
        /// <summary>
        /// Determines whether the supplied file can be marked up
        /// </summary>
        /// <param name="fileItem">The file</param>
        /// <returns>A Boolean value</returns>
        public static bool IsMarkupEnabled(FileItem fileItem)
        {
            bool markupEnabled = false;

            if (!String.IsNullOrEmpty(fileItem.Extension))
            {
                markupEnabled = _supportedMarkupFileTypes.Contains(fileItem.Extension.ToLower());
            }

            return markupEnabled;
        }

        /// <summary>
        /// Determines whether the supplied file is full text indexable
        /// </summary>
        /// <remarks> 
        /// To be full text indexable it must:
        /// <list type="bullet">
        ///		<item>Be an Office, text, PDF, Visio or supported CAD file</item>
        ///		<item>Be 5,000,000 bytes or less</item>
        ///		<item>Have a valid extention</item>
        ///	</list>
        /// </remarks>
        /// <param name="fileItem">The file</param>
        /// <returns>A Boolean value</returns>
        public static bool IsFullTextIndexable(FileItem fileItem)
        {
            // A null file gives false. The size must be at most the limit and the extension must
            // not be empty before any type check runs.
            bool fullTextIndexable = false;

            if (fileItem != null && fileItem.Size <= MAX_INDEXABLE_FILE_SIZE_IN_BYTES && !String.IsNullOrEmpty(fileItem.Extension))
            {
                // Because of the Word check, TXT files are covered twice. The CAD list is checked
                // on the lower-cased extension.
                fullTextIndexable = (IsMsWordFile(fileItem) || IsRtfFile(fileItem) || IsTxtFile(fileItem) || IsMsExcelFile(fileItem) || IsCsvFile(fileItem) || IsMsPowerPointFile(fileItem) || IsPdfFile(fileItem) 
                                        || IsMsVisioFile(fileItem) || _supportedFullTextCADFileTypes.Contains(fileItem.Extension.ToLower()));
            }

            return fullTextIndexable;
        }
        
        /// <summary>
        /// Exact, case-sensitive match against five definition names. A null name throws.
        /// </summary>
        public static bool IsFileManagerEntity(string entityDefName)
        {
            return (entityDefName.Equals("alnevan_FileManager.File")
                   || entityDefName.Equals("alnevan_FileManager.Media")
                   || entityDefName.Equals("alnevan_FileManager.DrawingLogRevision")
                   || entityDefName.Equals("alnevan_FileManager.WorkingRevision")
                   || entityDefName.Equals("alnevan_FileManager.PinnableDrawing"));
        }

        #region Helpers

        /// <summary>
        /// Whole units only, rounded down by bit shifting. 1,610,612,736 bytes (1.5 GB) shows "1
        /// GB", 1,536 shows "1 KB", anything from 1 to 1,023 shows "1 KB", and zero or less shows
        /// "0 KB".
        /// </summary>
        public static string GetFormattedSizeOfBytesAsString(long sizeInBytes)
        {

            // GB computation
            if (sizeInBytes >= 1073741824)
            {
                return (sizeInBytes >> 30).ToString() + " GB";
            }
            else if (sizeInBytes >= 1048576)
            {
                return (sizeInBytes >> 20).ToString() + " MB";
            }
            else if (sizeInBytes >= 1024)
            {
                return (sizeInBytes >> 10).ToString() + " KB";
            }
            else if (sizeInBytes <= 0)
            {
                return "0 KB";
            }

            // return a non-zero amount, capable of round up to 1 KB
            return "1 KB";
        }

        /// <summary>
        /// Reverses the size formatting using binary units. "2 MB" gives 2,097,152. A bare number
        /// is read as KB, so "10" gives 10,240. An unparseable number such as "1.5 GB" leaves
        /// TryParse at 0 and returns 0. A null input throws.
        /// </summary>
        public static long GetFormattedStringAsSizeOfBytes(string sizeAsString)
        {
            // Upper-casing first lets "mb", "Mb" and "MB" all match the suffix checks.
            sizeAsString = sizeAsString.ToUpper();
            long sizeInFileSize;
            if (sizeAsString.EndsWith("GB")) // From GB to byte representation
            {
                long.TryParse(sizeAsString.Substring(0, sizeAsString.IndexOf("GB")).Trim(), out sizeInFileSize);
                // A shift that goes past 64 bits wraps instead of throwing.
                return sizeInFileSize << 30;
            }
            else if (sizeAsString.EndsWith("MB")) // From MB to byte representation
            {
                long.TryParse(sizeAsString.Substring(0, sizeAsString.IndexOf("MB")).Trim(), out sizeInFileSize);
                return sizeInFileSize << 20;
            }
            else if (sizeAsString.EndsWith("KB")) // From KB to byte representation
            {
                long.TryParse(sizeAsString.Substring(0, sizeAsString.IndexOf("KB")).Trim(), out sizeInFileSize);
                return sizeInFileSize << 10;
            }
            else if (long.TryParse(sizeAsString.Trim(), out sizeInFileSize)) // From nothing to byte representation - defaults to KB
            {
                return sizeInFileSize << 10;
            }

            // Text with no known suffix and no plain number returns 0.
            return 0;
        }

        /// <summary>
        /// Reads only the first entity in the set. A null attribute, a non-EntitySet value or an
        /// empty set gives null.
        /// </summary>
        public static Entity GetCurrentFileEntityFromEntityAttributeSingle(EntityAttribute entityAttribute)
        {
            if (entityAttribute != null)
            {
                EntitySet fileEntitySet = entityAttribute.Value as EntitySet;
                if (fileEntitySet != null && fileEntitySet.Any())
                {
                    return fileEntitySet.First().GetValueEntitySingle("CurrentFile");
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when there is no CurrentFile. On success the item's Entity is the file
        /// entity, not the data entity.
        /// </summary>
        public static FileItem GetCurrentFileItemFromFileEntity(Entity fileEntity)
        {
            Entity fileDataEntity = fileEntity.GetValueEntitySingle("CurrentFile");
            return (fileDataEntity == null) ? null : GetFileItemFromFileDataEntity(fileEntity, fileDataEntity);
        }
		
        /// <summary>
        /// For an encrypted file that has a temporary decrypted copy, that copy's path is returned
        /// instead of the stored path.
        /// </summary>
        public static string GetFileItemFullPath(FileItem fileItem)
        {
            if (fileItem.IsEncrypted && !String.IsNullOrWhiteSpace(fileItem.TempDecryptedFilePath))
            {
                return fileItem.TempDecryptedFilePath;
            }
            return Path.Combine(fileItem.StoragePath, fileItem.FileName);
        }


        /// <summary>
        /// Returns null, not a path, when no secondary storage path is set.
        /// </summary>
        public static string GetFileItemFullSecondaryPath(FileItem fileItem)
        {
            if (String.IsNullOrWhiteSpace(fileItem.SecondaryStoragePath))
            {
                return null;
            }
            return Path.Combine(fileItem.SecondaryStoragePath, fileItem.FileName);
        }

        public static string GetFileItemMarkupFileName(FileItem fileItem)
        {
            return GetFileItemMarkupFileName(fileItem.FileName);
        }

        /// <summary>
        /// Drops only the last extension: "a.tar.gz" gives "a.tar". A name without a dot, or a null
        /// name, is returned as it is.
        /// </summary>
        public static string GetFileNameWithoutExtension(string fileName) 
        {
            string name = null;
            if (fileName?.Contains(".")==true)
            {
                name = fileName.Substring(0, fileName.LastIndexOf(".")); 
            }
            else
            {
                name = fileName;
            }
            return name;

        }

        /// <summary>
        /// "plan.dwg" gives "plan_Markups.pdf". The markup file is always named as a PDF, whatever
        /// the source type.
        /// </summary>
        public static string GetFileItemMarkupFileName(string fileName)
        {
            string markupFileNameNoExtension = GetFileNameWithoutExtension(fileName);

            return String.Format(FileHelper._fileItemMarkupFileNameNoExtensionFmt, markupFileNameNoExtension) + ".pdf";
        }



        /// <summary>
        /// A lazy iterator: the entity is read only while enumerating. It yields the current file
        /// first and then the save file, each only if present, so it can yield zero, one or two
        /// items.
        /// </summary>
        public static IEnumerable<FileItem> GetFilesFromEntity(Entity fileEntity)
        {
            Entity currentFileDataEntity = fileEntity.GetValueEntitySingle(Constants.EntityAttributeName.CurrentFile);
            if (currentFileDataEntity != null)
            {
                yield return GetFileItemFromFileDataEntity(currentFileDataEntity);
            }

            Entity saveFileDataEntity = fileEntity.GetValueEntitySingle(Constants.EntityAttributeName.SaveFile);
            if (saveFileDataEntity != null)
            {
                yield return GetFileItemFromFileDataEntity(saveFileDataEntity);
            }
        }

        /// <summary>
        /// A null entity gives an empty FileItem rather than null, so callers never get null back
        /// from this overload.
        /// </summary>
        public static FileItem GetFileItemFromFileDataEntity(Entity fileDataEntity)
        {
            FileItem fileItem = new FileItem();

            if (fileDataEntity == null)
            {
                return fileItem;
            }

            fileItem.SourceDomainKey = fileDataEntity.Key.DomainKey;
            fileItem.VersionId = fileDataEntity.Key.Id;

            // FileId is set only when the attribute is present and not empty, so a missing id
            // leaves the FileItem default.
            EntityAttribute fileIdAttribute = fileDataEntity.GetAttribute("FileId");
            if (fileIdAttribute != null && !fileIdAttribute.IsEmpty())
            {
                fileItem.FileId = fileDataEntity.GetValueInteger("FileId");
            }
            fileItem.CopyFileDataFromVersionId = fileDataEntity.GetValueInteger("CopyFileDataFromVersionId", 0);
            fileItem.Guid = fileDataEntity.GetValueGuid("Guid", Guid.Empty);

            // A missing version defaults to 1; missing sizes and user ids default to 0.
            fileItem.Version = (int)fileDataEntity.GetValueInteger("Version", 1);
            fileItem.FileName = fileDataEntity.GetValueText("FileName");
            fileItem.Extension = fileDataEntity.GetValueText("Extension");
            // The empty check comes first so that a missing flag reads as false.
            fileItem.HasMarkup = !fileDataEntity.IsValueEmpty("HasMarkups") && fileDataEntity.GetValueBoolean("HasMarkups");
            fileItem.CreatedByDisplayName = fileDataEntity.GetValueText("CreatedByDisplayName");
            fileItem.CreatedDateTime = fileDataEntity.GetValueDateTime("CreatedDateTime", DateTime.MinValue);
            fileItem.CreatedDomainUserId = fileDataEntity.GetValueInteger("CreatedDomainUserId", 0);
            fileItem.Size = fileDataEntity.GetValueInteger("SizeInBytes", 0);
            // An empty status maps to the enum's zero value.
            fileItem.PreviewStatus = (PreviewStatus)(fileDataEntity.IsValueEmpty("PreviewStatusId") ? 0 : fileDataEntity.GetValueInteger("PreviewStatusId"));

            fileItem.ViewName = fileDataEntity.GetValueText("ViewName");
            fileItem.ReportName = fileDataEntity.GetValueText("ReportName");
            fileItem.RenderStoragePath = fileDataEntity.GetValueText("RenderStoragePath");
            fileItem.StoragePath = fileDataEntity.GetValueText("StoragePath");
            fileItem.SecondaryStoragePath = fileDataEntity.GetValueText("SecondaryStoragePath");
            // Must come after Extension is set, because the markup check reads it.
            fileItem.MarkupEnabled = IsMarkupEnabled(fileItem);
            fileItem.IsDocument = fileDataEntity.GetValueBoolean("IsDocument", false);
            fileItem.PageCount = (fileDataEntity.IsValueEmpty("PageCount") ? 0 : fileDataEntity.GetValueInteger("PageCount"));
            fileItem.PlanGridETag = fileDataEntity.GetValueText("PlanGridETag");
            fileItem.FieldWireETag = fileDataEntity.GetValueText("FieldWireETag");

            string batchDomainKey = fileDataEntity.GetValueText("BatchDomainKey");
            if(!string.IsNullOrEmpty(batchDomainKey))
            {
                fileItem.BatchDomainKey = batchDomainKey;
            }

            // BatchId is a Guid transmitted as a string containing 32 hex chars, 8-4-4-4-12. null/empty if no batchId
            string batchIdStringAttr = fileDataEntity.GetValueText("BatchId");
            if (!string.IsNullOrEmpty(batchIdStringAttr))
            {
                fileItem.BatchId = batchIdStringAttr;
            }
            else
            {
                if (fileDataEntity.HasAttribute("BatchId"))
                {
                    Guid batchId = fileDataEntity.GetValueGuid("BatchId", Guid.Empty);
                    if (batchId != Guid.Empty)
                    {
                        fileItem.BatchId = batchId.ToString();
                    }
                }
            }

            Entity markupFileEntity = fileDataEntity.GetValueEntityFirst("MarkupFile");
            if (markupFileEntity != null)
            {
                // The markup is read through its own CurrentFile, so a markup entity without one
                // leaves MarkupFile null.
                fileItem.MarkupFile = GetCurrentFileItemFromFileEntity(markupFileEntity);
            }

            EntitySet comments = fileDataEntity.GetValueEntity(Constants.EntityAttributeName.Comments);
            if (comments != null && comments.Any())
            {
                // Every comment is added in set order, so a FileItem read from an entity with
                // several comments keeps all of them.
                foreach (Entity comment in comments)
                {
                    string commentText = comment.GetValueUnlimitedText(Constants.EntityAttributeName.Comment);
                    fileItem.Comments.Add(commentText);
                }
            }
            
        
            fileItem.Contributor = fileDataEntity.GetValueEntitySingle(Constants.EntityAttributeName.Contributor);
            fileItem.ContributionDateTime = fileDataEntity.GetValueDateTime(Constants.EntityAttributeName.ContributionDateTime, DateTime.MinValue);
            fileItem.TemplateSignatureTabsText = fileDataEntity.GetValueUnlimitedText(Constants.EntityAttributeName.TemplateSignatureTabs);


            // The data entity is stored here. The two-entity overload then replaces it with the
            // file entity.
            fileItem.Entity = fileDataEntity;

            return fileItem;
        }

        /// <summary>
        /// Deserializes a file entity back into FileItem.
        /// </summary>
        /// <param name="fileEntity">The entity of alnevan_Core.alnevan_File</param>
        /// <param name="fileDataEntity">The entity of alnevan_Core.alnevan_FileData</param>
        public static FileItem GetFileItemFromFileDataEntity(Entity fileEntity, Entity fileDataEntity)
        {
            FileItem fileItem = GetFileItemFromFileDataEntity(fileDataEntity);
            fileItem.Entity = fileEntity;
            return fileItem;
        }

        /// <summary>
        /// Creates the source item only when none exists. Its three fields are overwritten on every
        /// call.
        /// </summary>
        public static void SetSourceFileItemFromSaveFileEntity(FileItem fileItem, Entity saveFileEntity)
        {
            if(fileItem.SourceFileItem == null)
            {
                fileItem.SourceFileItem = new FileItem();
            }
            fileItem.SourceFileItem.SourceDomainKey = saveFileEntity.GetValueText("SourceDomainKey");
            fileItem.SourceFileItem.FileId = saveFileEntity.GetValueInteger("SourceFileId");
            fileItem.SourceFileItem.VersionId = saveFileEntity.GetValueInteger("SourceVersionId");
        }

        /// <summary>
        /// Assumes the file entity has a SaveFile; a missing one throws when it is read.
        /// </summary>
        public static Entity ConvertSaveFileToReference(Entity entity, Entity fileEntity, Entity contributor)
        {
            Entity saveFileEntity = fileEntity.GetValueEntitySingle("SaveFile");

            FileItem fileItem = GetFileItemFromFileDataEntity(saveFileEntity);
            string comments = saveFileEntity.GetValueUnlimitedText("Comments");
            // Replaces any comments read from the entity with the single SaveFile comment.
            if (!string.IsNullOrEmpty(comments))
            {
                fileItem.Comments = new List<string>() { comments };
            }

            long? sourceFileId = null;
            long? sourceVersionId = null;
            string sourceDomainKey = null;

            // The source link is copied only when all three source attributes exist, so a partial
            // link is never carried over.
            if (saveFileEntity.HasAttribute("SourceFileId") && saveFileEntity.HasAttribute("SourceVersionId") && saveFileEntity.HasAttribute("SourceDomainKey"))
            {
                sourceFileId = saveFileEntity.GetValueInteger("SourceFileId");
                sourceVersionId = saveFileEntity.GetValueInteger("SourceVersionId");
                sourceDomainKey = saveFileEntity.GetValueText("SourceDomainKey");
            }

            return ConvertFileItemToReference(entity, fileItem, contributor, sourceFileId, sourceVersionId, sourceDomainKey);
        }



        /// <summary>
        /// Builds a new supporting-document reference that wraps a new file entity. It uses the
        /// partition and domain of the given entity.
        /// </summary>
        public static Entity ConvertFileItemToReference(Entity entity, FileItem fileItem, Entity contributor, long? sourceFileId, long? sourceVersionId, string sourceDomainKey)
        {
            Entity referenceEntity = new Entity("alnevan_Reference.alnevan_ReferenceBase")
            {
                Key = new EntityKey()
                {
                    PartitionId = entity.Key.PartitionId,
                    DomainKey = entity.Key.DomainKey,
                }
            };

            // These two timestamps use local time, while comment times in getFileData use UTC.
            referenceEntity.SetValueDateTime(Constants.EntityAttributeName.SourceLastUpdated, DateTime.Now);
            referenceEntity.SetValueGuid(Constants.EntityAttributeName.Identifier, Guid.NewGuid());
            referenceEntity.SetValueDateTime(Constants.EntityAttributeName.CreatedDateTime, DateTime.Now);
            // A new reference always starts with Uploaded status, whatever the item's own status.
            referenceEntity.SetValueText(Constants.EntityAttributeName.PreviewStatus, PreviewStatus.Uploaded.ToString());
            referenceEntity.SetValueText(Constants.EntityAttributeName.CreatorDomainKey, entity.Key.DomainKey);
            referenceEntity.SetValueText(Constants.EntityAttributeName.CreateSource, "User");
            referenceEntity.SetValueText(Constants.EntityAttributeName.Description, fileItem.FileName);
            referenceEntity.SetValueText(Constants.EntityAttributeName.DisplayValue, fileItem.FileName);
            referenceEntity.SetValueBoolean(Constants.EntityAttributeName.IncludeOnSend, false);
            referenceEntity.SetValueBoolean(Constants.EntityAttributeName.IncludeMarkupOnSend, false);
            referenceEntity.SetValueBoolean(Constants.EntityAttributeName.IsCurrent, true);
            referenceEntity.SetValueBoolean(Constants.EntityAttributeName.IsCurrentDisplay, true);
            referenceEntity.SetValueText(Constants.EntityAttributeName.ReferenceType, "SupportingDocument");

            // Set FileData values from the SaveFile
            Entity fileDataEntity = getFileData(fileItem, entity.Key.PartitionId, entity.Key.DomainKey, contributor);

            // All three source values must be present; otherwise none are written.
            if (sourceFileId != null && sourceVersionId != null && sourceDomainKey != null)
            {
                fileDataEntity.SetValueInteger("SourceFileId", sourceFileId.Value);
                fileDataEntity.SetValueInteger("SourceVersionId", sourceVersionId.Value);
                fileDataEntity.SetValueText("SourceDomainKey", sourceDomainKey);
            }

            Entity fileEntity = new Entity("alnevan_Core.alnevan_File");
            fileEntity.Key = new EntityKey()
            {
                PartitionId = entity.Key.PartitionId,
                DomainKey = entity.Key.DomainKey,
            };

            // The same data entity is both the current file and the only member of Files.
            fileEntity.SetValueEntity(Constants.EntityAttributeName.CurrentFile, fileDataEntity);
            fileEntity.SetValueEntity(Constants.EntityAttributeName.Files, fileDataEntity);
            referenceEntity.SetValueEntity(Constants.EntityAttributeName.SourceFile, fileEntity);
            return referenceEntity;
        }

        /// <summary>
        /// Convert a fileItem to a SaveFile entity 
        /// </summary>
        /// <param name="fileItem">The FileItem</param> 
        /// <param name="fileEntityKey">null indicats kernel will determine the alnevan_Core.alnevan_File entity key</param> 
        /// <returns>The Entity instance of alnevan_Core.alnevan_File</returns>
        public static Entity GetSaveFileEntityFromFileItem(FileItem fileItem, EntityKey fileEntityKey = null)
        {
            // For each attribute that is null the kernel will not change its value
            // For each attribute that is null and you want it reset the value to null, then set the DataState to modified

            Entity saveFileEntity = new Entity("alnevan_Core.alnevan_SaveFile");

            // Required, cannot be null.
            saveFileEntity.SetValueText("FileName", fileItem.FileName).DataState = DataState.Modified;

            // These two are set without Modified, so on update they are only sent as plain values.
            saveFileEntity.SetValueInteger("PageCount", fileItem.PageCount);
            saveFileEntity.SetValueInteger("PreviewStatusId", (long)fileItem.PreviewStatus);

            // The source link is derived only for saved files (FileId above 0). The domain key
            // falls back to the key of the item's entity.
            if (fileItem.FileId > 0)
            {
                saveFileEntity.SetValueInteger("FileId", fileItem.FileId);

                string sourceDomainKey = fileItem.SourceDomainKey;

                if (string.IsNullOrEmpty(sourceDomainKey))
                {
                    sourceDomainKey = fileItem.Entity?.Key?.DomainKey;
                }

                if (!string.IsNullOrEmpty(sourceDomainKey))
                {
                    saveFileEntity.SetValueInteger("SourceFileId", fileItem.FileId);
                    saveFileEntity.SetValueInteger("SourceVersionId", fileItem.VersionId);
                    saveFileEntity.SetValueText("SourceDomainKey", sourceDomainKey);
                }
            }

            if (!string.IsNullOrEmpty(fileItem.BatchDomainKey))
            {
                saveFileEntity.SetValueText("BatchDomainKey", fileItem.BatchDomainKey).DataState = DataState.Modified;
            }


            if (!string.IsNullOrEmpty(fileItem.BatchId))
            {
                // BatchId must be a Guid string; any other text makes the Guid constructor throw a
                // FormatException.
                saveFileEntity.SetValueGuid("BatchId", new Guid(fileItem.BatchId)).DataState = DataState.Modified;
            }


            if (!String.IsNullOrEmpty(fileItem.ViewName))
            {
                saveFileEntity.SetValueText("ViewName", fileItem.ViewName).DataState = DataState.Modified;
            }

            if (!String.IsNullOrEmpty(fileItem.ReportName))
            {
                saveFileEntity.SetValueText("ReportName", fileItem.ReportName).DataState = DataState.Modified;
            }

            if (!String.IsNullOrEmpty(fileItem.SaveAction))
            {
                saveFileEntity.SetValueText("SaveAction", fileItem.SaveAction).DataState = DataState.Modified;
            }

            if (!String.IsNullOrEmpty(fileItem.ActionIdList))
            {
                saveFileEntity.SetValueText("ActionIdList", fileItem.ActionIdList).DataState = DataState.Modified;
            }

            if (!String.IsNullOrEmpty(fileItem.CreatedByDisplayName))
            {
                saveFileEntity.SetValueText("CreatedByDisplayName", fileItem.CreatedByDisplayName).DataState = DataState.Modified;
            }

            if (fileItem.CreatedDateTime != DateTime.MinValue)
            {
                saveFileEntity.SetValueDateTime("CreatedDateTime", fileItem.CreatedDateTime).DataState = DataState.Modified;
            }

            if (fileItem.CreatedByPersonId != Guid.Empty)
            {
                saveFileEntity.SetValueGuid("CreatedByPersonId", fileItem.CreatedByPersonId).DataState = DataState.Modified;
            }

            if (fileItem.Markups != null && fileItem.Markups.Any())
            {
                EntitySet markupEntitySet = new EntitySet();
                foreach (FileMarkup markup in fileItem.Markups)
                {
                    Entity markupEntity = new Entity("alnevan_Core.alnevan_PdfMarkup");
                    markupEntity.SetValueText("FileGuid", markup.FileGuid.ToString());
                    markupEntity.SetValueUnlimitedText("Markup", markup.Data);
                    markupEntitySet.AddEntity(markupEntity);
                }
                //We don't need to use an Entity Management Action Option.
                //By default all set values are inserted unless the Attribute DataState is set to modified 
                //If the action is insert the then set values are inserted
                //If the action is update then only the values with DataState = modified are update
                saveFileEntity.SetValueEntity("Markups", markupEntitySet).DataState = DataState.Modified;
            }

            if (fileItem.MarkupFile != null)
            {
                saveFileEntity.SetValueFile("MarkupFile", fileItem.MarkupFile).DataState = DataState.Modified;
            }

            if (fileItem.SourceEntityKey != null)
            {

                saveFileEntity.SetValueText("SourceEntityKey", fileItem.SourceEntityKey.ToString()).DataState = DataState.Modified;
            }

            // Only the first comment is saved. The others on the item are ignored here.
            if (fileItem.Comments.Any())
            {
                FileHelper.SetSaveFileComments(saveFileEntity, fileItem.Comments.First());
            }

            if (fileItem.Contributor != null)
            {
                saveFileEntity.SetValueEntity(Constants.EntityAttributeName.Contributor, fileItem.Contributor).DataState = DataState.Modified;
            }

            if (fileItem.ContributionDateTime != DateTime.MinValue)
            {
                saveFileEntity.SetValueDateTime(Constants.EntityAttributeName.ContributionDateTime, fileItem.ContributionDateTime).DataState = DataState.Modified;
            }

            if (!String.IsNullOrEmpty(fileItem.TemplateSignatureTabsText))
            {
                saveFileEntity.SetValueText(Constants.EntityAttributeName.TemplateSignatureTabs, fileItem.TemplateSignatureTabsText);
            }

            // Runs after the FileId block, so an explicit source item overwrites the three Source
            // values set there.
            if (fileItem.SourceFileItem != null)
            {
                FileItem sourceFileItem = fileItem.SourceFileItem;

                saveFileEntity.SetValueText("SourceDomainKey", sourceFileItem.SourceDomainKey).DataState = DataState.Modified;
                saveFileEntity.SetValueInteger("SourceFileId", sourceFileItem.FileId).DataState = DataState.Modified;
                saveFileEntity.SetValueInteger("SourceVersionId", sourceFileItem.VersionId).DataState = DataState.Modified;
            }

            Entity fileEntity = new Entity("alnevan_Core.alnevan_File");
            if (fileEntityKey != null)
            {
                fileEntity.Key = fileEntityKey;
            }
            // Always set, even when it is zero.
            fileEntity.SetValueInteger("PortableViewFileInstance", fileItem.PortableViewFileInstance);

            // Include mode together with Modified makes the server process the nested SaveFile,
            // not skip it.
            EntityAttribute saveFileAttribute = fileEntity.SetValueEntity("SaveFile", saveFileEntity);
            saveFileAttribute.DefaultMode = DefaultModeType.Include;
            saveFileAttribute.DataState = DataState.Modified;
            return fileEntity;
        }

        #region Media

        /// <summary>
        /// Determines whether the input string is a video or an audio file supported in our application
        /// </summary>
        /// <param name="fileExtension">The file extension string to check</param>
        /// <returns>A Boolean value</returns>
        public static bool IsSupportedMediaFileType(string fileExtension)
        {
            if (fileExtension == null)
            {
                return false;
            }

            // Leading dots are removed and the case is lowered, so ".MP4" matches "mp4".
            string normalizedFileExtension = fileExtension.TrimStart('.').ToLower();
            return (_videoExtensions.Contains(normalizedFileExtension) || _audioExtensions.Contains(normalizedFileExtension));
        }

        public static bool IsVideoFileType(string fileExtension)
        {
            if (fileExtension == null)
            {
                return false;
            }

            string normalizedFileExtension = fileExtension.TrimStart('.').ToLower();
            return _videoExtensions.Contains(normalizedFileExtension);
        }

        public static bool IsAudioFileType(string fileExtension)
        {
            if (fileExtension == null)
            {
                return false;
            }

            string normalizedFileExtension = fileExtension.TrimStart('.').ToLower();
            return _audioExtensions.Contains(normalizedFileExtension);
        }
        #endregion
        /// <summary>
        /// Checks if the file extension passed is supported for rendering preview
        /// </summary>
        /// <param name="fileExtension">The file extension to be checked.</param>
        /// <returns></returns>
        public static bool IsSupportedRenderFileType(string fileExtension, bool render3d) { return IsSupportedRenderFileType(fileExtension); }

        public static bool IsSupportedRenderFileType(string fileExtension)
        {
            if (fileExtension == null)
            {
                return false;
            }
            // Lower-casing is needed because _asposeRenderExtensions and _forgeExtensions hold
            // lower-case entries and Contains is case-sensitive.
            string normalizedFileExtension = fileExtension.ToLower();
            return (IsPdfFile(normalizedFileExtension) ||
                    _asposeRenderExtensions.Contains(normalizedFileExtension) ||
                    Is3dRender(normalizedFileExtension));
        }

        public static bool Is3dRender(string fileExtension)
        {
            // A null or empty extension gives false without touching the list.
            if (string.IsNullOrEmpty(fileExtension)) return false;
            string normalizedFileExtension = fileExtension.ToLower();
            return _forgeExtensions.Contains(normalizedFileExtension);
        }

        public static bool IsVimRender(string fileExtension)
        {
            if (string.IsNullOrEmpty(fileExtension)) return false;
            string normalizedFileExtension = fileExtension.ToLower();
            return _vimRenderExtensions.Contains(normalizedFileExtension);
        }

        public static bool IsAsposeRender(string fileExtension)
        {
            if (string.IsNullOrEmpty(fileExtension)) return false;
            string normalizedFileExtension = fileExtension.ToLower();
            return _asposeRenderExtensions.Contains(normalizedFileExtension);
        }

        #region Get Clean Files
        /// <summary>
        /// Replaces backslash, ~ # % &amp; * { } / : &lt; &gt; ? | and double quote with "_".
        /// Passing true for the last flag uses the platform's invalid-character set instead.
        /// </summary>
        public static string GetCleanFilename(string input, bool replaceWhitespace = true, bool useInvalidSystemFileNameChars = false)
        {
            string replacement = "_";
            string invalidCharacters = "[\\\\~#%&*{}/:<>?|\"]";

            return scrubString(input, replaceWhitespace, useInvalidSystemFileNameChars, replacement, invalidCharacters);
        }

        /// <summary>
        /// Removes invalid characters in a file name for FileManager.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="replaceWhitespace"></param>
        /// <returns></returns>
        public static string GetCleanFilenameForFileManager(string input, bool replaceWhitespace = true, bool useInvalidSystemFileNameChars = false)
        {
            string replacement = "_";
            string invalidCharacters = "[\\\\*/:<>?|\"]";

            return scrubString(input, replaceWhitespace, useInvalidSystemFileNameChars, replacement, invalidCharacters);
        }

        /// <summary>
        /// Order matters: characters are replaced first, then whitespace, then the name is
        /// truncated, so the length check sees the final text. A null input throws.
        /// </summary>
        private static string scrubString(string input, bool replaceWhitespace, bool useInvalidSystemFileNameChars, string replacement, string invalidCharacters)
        {
            string filename = (useInvalidSystemFileNameChars ? invalidFileNameCharsRegEx : new System.Text.RegularExpressions.Regex(invalidCharacters)).Replace(input, replacement);
            if (replaceWhitespace)
            {
                // Each run of whitespace becomes one replacement, so "a  b" gives "a_b". Leading
                // and trailing runs become "_" too.
                filename = System.Text.RegularExpressions.Regex.Replace(filename, @"\s+", replacement);
            }
            else
            {
                // When whitespace is kept, only the ends are trimmed; inner spaces stay.
                filename = filename.Trim();
            }

            // Truncate file name if it is too long
            if (filename.Length > _fileNameMax)
            {
                string fileNameExt = System.IO.Path.GetExtension(filename);

                if (!string.IsNullOrEmpty(fileNameExt))
                {
                    int newFileNameMax = _fileNameMax - fileNameExt.Length;
                    filename = filename.Substring(0, newFileNameMax) + fileNameExt;
                }
                else
                {
                    filename = filename.Substring(0, _fileNameMax);
                }
            }
            return filename;
        }


        #endregion

        #region Private Methods

         /// <summary>
        /// Helper function to encapsulate creation of the FileData entity
        /// </summary>
        /// <param name="fileItem"></param>
        /// <param name="partitionId"></param>
        /// <param name="domainKey"></param>
        /// <param name="contributor"> Supply the contributor (use null to set the creator to the user that called the web service method)
        /// <para></para>
		/// <para>If you supply the Contact entity created from the DomainUser.GetCurrentUserAsContact. This entity will be referenced rather than created.</para>
		/// <para>If you supply the Contact entity created from the Person or User. The entity will be referenced and created.</para>
		/// <para></para>
		/// <para>If you supply UserContactForImport entity. The entity will be referenced and created and the Creator will be set to the same of the user that first imported the reference.</para>
		/// <para>Useful when you are setting the entity from the migration service.</para>
		/// <para></para>
        /// </param>
        /// <returns></returns>
        private static Entity getFileData(FileItem fileItem, long partitionId, string domainKey, Entity contributor)
        { 
            Entity fileDataEntity = new Entity();
            fileDataEntity.EntityDef = "alnevan_Core.alnevan_FileData";
            fileDataEntity.Key = new EntityKey()
            {
                PartitionId = partitionId,
                DomainKey = domainKey
            };

            fileDataEntity.SetValueText(Constants.EntityAttributeName.FileName, fileItem.FileName);
            fileDataEntity.SetValueText(Constants.EntityAttributeName.BatchDomainKey, fileItem.BatchDomainKey);
            fileDataEntity.SetValueText(Constants.EntityAttributeName.BatchId, fileItem.BatchId);
            fileDataEntity.SetValueText(Constants.EntityAttributeName.BatchFileName, fileItem.BatchFileName);
            fileDataEntity.SetValueGuid(Constants.EntityAttributeName.Guid, fileItem.Guid);
            fileDataEntity.SetValueText(Constants.EntityAttributeName.PreviewStatus, PreviewStatus.Uploaded.ToString());
            fileDataEntity.SetValueInteger(Constants.EntityAttributeName.PreviewStatusId, (long)PreviewStatus.Uploaded);
            fileDataEntity.SetValueInteger(Constants.EntityAttributeName.PageCount, fileItem.PageCount);
            // Set even when contributor is null; per the remarks above, null makes the server use
            // the calling user.
            fileDataEntity.SetValueEntity(Constants.EntityAttributeName.Contributor, contributor);

            if (fileItem.ContributionDateTime > DateTime.MinValue)
            {
                fileDataEntity.SetValueDateTime(Constants.EntityAttributeName.ContributionDateTime, fileItem.ContributionDateTime);
            }

            // A null comment list writes no Comments attribute. An empty list writes an empty set.
            if (fileItem.Comments != null)
            {
                EntitySet commentEntitySet = new EntitySet();
                foreach(var comment in fileItem.Comments)
                {
                    Entity commentEntity = new Entity("alnevan_Core.alnevan_Comment");
                    // Without a contributor the comment has no contact.
                    if (contributor != null)
                    {
                        commentEntity.SetValueEntity(Constants.EntityAttributeName.Contact, contributor);
                    }
                    commentEntity.SetValueUnlimitedText(Constants.EntityAttributeName.Comment, comment);
                    // Each comment gets a UTC creation time.
                    commentEntity.AddAttribute(Constants.EntityAttributeName.CommentCreatedDateTime, EntityAttributeDataType.DateTime, DateTime.UtcNow);
                    commentEntitySet.AddEntity(commentEntity);
                }
                fileDataEntity.SetValueEntity(Constants.EntityAttributeName.Comments, commentEntitySet);
            }

            return fileDataEntity;
        }
#endregion

        /// <summary>
        /// Copies only non-empty values, so existing batch values on the target are never cleared
        /// by an empty source.
        /// </summary>
        public static void TryCopyFileBatchAttributes(EntityData from, EntityData to)
        {
            string batchId = TryGetFileBatchId(from);
            if (!string.IsNullOrEmpty(batchId))
            {
                to.String("BatchId", batchId);
            }

            string batchDomainKey = from.String("BatchDomainKey");
            if (!string.IsNullOrEmpty(batchDomainKey))
            {
                to.String("BatchDomainKey", batchDomainKey);
            }

            string batchFileName = from.String("BatchFileName");
            if (!string.IsNullOrEmpty(batchFileName))
            {
                to.String("BatchFileName", batchFileName);
            }
        }

        /// <summary>
        /// Returns an empty string, never null, when there is no batch. The string form is checked
        /// before the Guid form, and Guid.Empty counts as no batch.
        /// </summary>
        public static string TryGetFileBatchId(EntityData fileEntityData)
        {
            // BatchId is a Guid transmitted as a string containing 32 hex chars, 8-4-4-4-12. null/empty if no batchId
            string batchId = string.Empty;
            if (fileEntityData.IsString("BatchId"))
            {
                batchId = fileEntityData.String("BatchId");
            }
            else if (fileEntityData.IsGuid("BatchId"))
            {
                Guid guidBatchId = fileEntityData.GuidOrDefault("BatchId", Guid.Empty);
                if (guidBatchId != Guid.Empty)
                {
                    batchId = guidBatchId.ToString();
                }
            }

            return batchId;
        }
    
        #endregion

    }
}
