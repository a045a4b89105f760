using System;
using System.Threading.Tasks;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.feature.embeddedworksheet;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.embeddedworksheet
{
    /// <summary>
    /// An abstract base class for EmbeddedWorksheetEngine that defines
    /// the signature for classes implementing the IEmbeddedWorksheetEngine interface by
    /// declaring all interface methods as virtual, which allows derived clases to 
    /// easily override methods and inherit "no-op" methods as needed.
    /// 
    /// It also implements common functionality used in embedded worksheets, abstracting it away
    /// from individual implementations.
    /// </summary>
    public abstract class EmbeddedWorksheetEngine : IEmbeddedWorksheetEngine
    {
        public EmbeddedWorksheetEngine()
        {}

        /// <summary>
        /// Template selection is allowed unless a derived engine overrides this.
        /// </summary>
        public virtual bool CanSelectTemplate()
        {
            return true;
        }
            
        /// <summary>
        /// Returns null by default, so callers must handle having no provisioned template.
        /// </summary>
        public virtual ProvisionedTemplate ProvisionTemplate(Guid templateGuid, string templateName, string templateType)
        {
            // For website embedded worksheets, the default implementation does nothing, and
            // relies on the browser to do all the work.
            return null;
        }

        /// <summary>
        /// Completes right away with an empty Result; derived engines supply the real request.
        /// </summary>
        public virtual async Task<Result> RequestTemplate(Guid templateGuid, string templateName, string templateType)
        {
            // For desktop embedded worksheets, the default implementation does nothing, and
            // relies on the browser to do all the work.
            return await Task.FromResult(new Result());
        }

        public virtual void LoadTemplate(long id)
        {}

        /// <summary>
        /// Completes right away with an empty Result; the template argument is ignored here.
        /// </summary>
        public virtual async Task<Result> SaveTemplate(ProvisionedTemplate provisionedTemplate = null)
        {
            // For desktop embedded worksheets, the default implementation does nothing, and
            // relies on the browser to do all the work.
            return await Task.FromResult(new Result());
        }

        /// <summary>
        /// The event and action hooks below do nothing unless a derived engine overrides them.
        /// </summary>
        public virtual void NewEvent()
        {
            return;
        }

        public virtual void LoadEvent()
        {
            return ;
        }

        public virtual void ModifiedEvent()
        {
            return;
        }

        public virtual void PersistEvent()
        {
            return;
        }

        public virtual void ResetEvent()
        {
            return;
        }

        public virtual void ChangeTemplateAction()
        {
            return;
        }

        public virtual void ResetTemplateAction()
        {
            return;
        }

        public virtual void DownloadEmbeddedWorksheetAction()
        {
            return ;
        }
        
        public virtual void SynchronizeEmbeddedWorksheetAction()
        {
            return;
        }

        /// <summary>
        /// Validation passes by default by returning an empty Result.
        /// </summary>
        public virtual Result ValidateTemplates(TemplateConfiguration templateConfiguration)
        {
            return new Result();
        }

        public virtual Result ValidateTemplate(string appName, long partitionId, TemplateConfigurationItem templateConfigurationItem)
        {
            return new Result();
        }
    }
}
