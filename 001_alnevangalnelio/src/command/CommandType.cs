/*
 * Collects the command name strings used as ExecuteRequest.CommandName, grouped into nested
 * classes by feature. Each value has the form "Feature.Action", the same shape
 * CommandHelper.GetCommandName builds from two enums. The string value, not the constant's name,
 * is what goes into the request.
 */
namespace alnevan.galnelio.command
{
    /// <summary>
    /// The nested classes only group constants. Because these are const, their values are copied
    /// into calling code at compile time, so changing a value requires rebuilding every caller.
    /// </summary>
    public class CommandType
    {
        /// <summary>
        /// Both AppView names are reads; the "AppView." prefix matches the class name.
        /// </summary>
        public class AppView
        {
            public const string Get = "AppView.Get";
            public const string GetEntityView = "AppView.GetEntityView";
        }

        /// <summary>
        /// Every Domain value starts with "Domain."; the action part repeats the constant name
        /// exactly.
        /// </summary>
        public class Domain
        {
            public const string GetDomains = "Domain.GetDomains";
            public const string GetPasswordSettingDefaults = "Domain.GetPasswordSettingDefaults";
            public const string GetProfileInfo = "Domain.GetProfileInfo";
            public const string UpdateCurrentDomainLabel = "Domain.UpdateCurrentDomainLabel";
            public const string GetAuthenticationSettings = "Domain.GetAuthenticationSettings";
            public const string SaveAuthenticationSettings = "Domain.SaveAuthenticationSettings";
            public const string SetDevGroup = "Domain.SetDevGroup";
            public const string GetDevGroup = "Domain.GetDevGroup";
        }

        /// <summary>
        /// Uses its own "DomainProfile." prefix, separate from the Domain group.
        /// </summary>
        public class DomainProfile
        {
            public const string SaveLastDomainProfileForDomain = "DomainProfile.SaveLastDomainProfileForDomain";
        }

        public class Entity
        {
            public const string ExecuteAction = "Entity.ExecuteAction";
            public const string GetDefaultEntity = "Entity.GetDefaultEntity";
        }

        public class FileBatch
        {
            public const string CheckForConflicts = "FileBatch.CheckForConflicts";
            public const string MergeConflicts = "FileBatch.MergeConflicts";
            public const string SaveBatch = "FileBatch.SaveBatch";
        }

        /// <summary>
        /// Every LookupList value starts with "LookupList."; the action part repeats the constant
        /// name exactly.
        /// </summary>
        public class LookupList
        {
            public const string Get = "LookupList.Get";
            public const string Remove = "LookupList.Remove";
            public const string GetByName = "LookupList.GetByName";
            public const string GetByApp = "LookupList.GetByApp";
            public const string Save = "LookupList.Save";
        }

        public class Culture
        {
            public const string GetList = "Culture.GetList";
            public const string ApplyLabels = "Culture.ApplyLabels";
        }

        public class Menu
        {
            public const string Get = "Menu.Get";
            public const string GetAll = "Menu.GetAll";
            public const string GetEntityActionListMenuItems = "Menu.GetEntityActionListMenuItems";
        }

        public class Session
        {
            /// <summary>
            /// Name and value differ here: EndSession sends "Session.End".
            /// </summary>
            public const string EndSession = "Session.End";
            public const string GetInfo = "Session.GetInfo";
        }

        public class SysAdmin
        {
            public const string CreateToken = "SysAdmin.CreateToken";
        }

        public class Theme
        {
            public const string Get = "Theme.Get";
        }

        public class Workspace
        {
            public const string Get = "Workspace.Get";
        }

        /// <summary>
        /// Several PortableView constants are longer than their values, so search by value when
        /// matching a request. GetPortableViewTemplates sends "PortableView.GetTemplates", and
        /// GetPortableViewNames sends "PortableView.GetViewNames".
        /// </summary>
        public class PortableView
        {
            public const string GetPortableViewTemplates = "PortableView.GetTemplates";
            public const string GetPortableViewNames = "PortableView.GetViewNames";
            public const string GetPortableViews = "PortableView.GetPortableViews";
            public const string GetPortableViewTemplateTokens = "PortableView.GetPortableViewTemplateTokens";
            public const string SaveTemplates = "PortableView.SaveTemplates";
            public const string ValidateTemplate = "PortableView.ValidateTemplate";
            public const string GetPortableViewConfiguration = "PortableView.GetPortableViewConfiguration";
            public const string SavePortableViewConfiguration = "PortableView.SavePortableViewConfiguration";
            public const string RemovePortableViewConfiguration = "PortableView.RemovePortableViewConfiguration";
            /// <summary>
            /// The last three drop "PortableView" from the action part:
            /// "PortableView.GetTemplateConfiguration", "PortableView.SaveTemplateConfiguration"
            /// and "PortableView.RemoveTemplateConfiguration".
            /// </summary>
            public const string GetPortableViewTemplateConfiguration = "PortableView.GetTemplateConfiguration";
            public const string SavePortableViewTemplateConfiguration = "PortableView.SaveTemplateConfiguration";
            public const string RemovePortableViewTemplateConfiguration = "PortableView.RemoveTemplateConfiguration";
        }
    }
}
