/*
 * Sends company operations to the platform as commands and turns the replies into typed results.
 * Each public method builds a Command for PlatformFeature.Company with its own command id and
 * named parameters, creates a CommandController from the inherited Settings and State, and
 * executes it with a callback. Data-returning callbacks wrap the reply in a DataResult, parse the
 * expected XML element only when the command completed without errors, and pass the outcome to
 * processDataResult; the others go straight to processResult. Callers receive results only through
 * the handlers they pass in, never as return values.
 */
using System.Xml.Linq;
using alnevan.galnelio.company.loader;
using alnevan.galnelio.common;
using alnevan.galnelio.command;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.company
{
    public class CompanyController : ControllerBase
    {
        public CompanyController(ControllerSettings settings, ControllerState state) : base(settings, state)
        {
        }

        /// <summary>
        /// Serializes the company with CompanyLoader and, on success, replaces it with the company
        /// read back from the reply's Company element, so the handler sees the stored version
        /// rather than the one passed in; without that element Result stays unset but the handler
        /// is still called.
        /// </summary>
        public void AddCompany(Company company, DataResultHandler<Company> dataResultHandler)
        {
            Command addCompanyCommand = new Command(PlatformFeature.Company, CompanyCommand.AddCompany);

            CompanyLoader companyLoader = new CompanyLoader();
            XElement companyXml = companyLoader.CreateXml(company);
            // The XML text is escaped with XmlEncode before it becomes a parameter value.
            addCompanyCommand.AddParameter("Company", companyXml.ToString().XmlEncode());

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(addCompanyCommand, executeResult =>
            {
                DataResult<Company> dataResult = new DataResult<Company>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var companyFromResult = executeResult.ResultXml.Element("Company");
                    if (companyFromResult != null)
                    {
                        Company updatedCompany = new CompanyLoader().CreateFromXml(companyFromResult);
                        dataResult.Result = updatedCompany;
                    }
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }

        /// <summary>
        /// Only the entity id is sent and no data comes back; processResult reports just the
        /// outcome.
        /// </summary>
        public void AddDomainCompany(long entityId, ResultHandler resultHandler)
        {
            Command addDomainCompanyCommand = new Command(PlatformFeature.Company, CompanyCommand.AddDomainCompany);
            addDomainCompanyCommand.AddParameter("EntityId", entityId);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(addDomainCompanyCommand, commandResult => processResult(commandResult, resultHandler));
        }

        public void RemoveDomainCompany(EntityKey entityKey, ResultHandler resultHandler)
        {
            Command removeDomainCompanyCommand = new Command(PlatformFeature.Company, CompanyCommand.RemoveDomainCompany);
            removeDomainCompanyCommand.AddParameter("EntityKey", entityKey);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(removeDomainCompanyCommand, commandResult => processResult(commandResult, resultHandler));
        }

        public void GlobalSearchCompanies(string searchText, DataResultHandler<EntitySet> resultHandler)
        {
            Command getCompaniesCommand = new Command(PlatformFeature.Company, CompanyCommand.GlobalSearchCompanies);
            getCompaniesCommand.AddParameter("SearchText", searchText);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(getCompaniesCommand, executeResult =>
            {
                DataResult<EntitySet> dataResult = new DataResult<EntitySet>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var entitySetFromResult = executeResult.ResultXml.Element("EntitySet");
                    if (entitySetFromResult != null)
                    {
                        EntitySet entitySet = new EntitySetLoader(null).CreateFromXml(entitySetFromResult);
                        // Result is set only when at least one entity was parsed, so a search with
                        // no matches reaches the handler the same way as a reply with no EntitySet
                        // element.
                        if (entitySet.Entities.Count > 0)
                        {
                            dataResult.Result = entitySet;
                        }
                    }
                }

                processDataResult(dataResult, resultHandler);
            });
        }

        /// <summary>
        /// Looks up the domain company for a community entity by sending the entity's definition
        /// name and its key as CommunityKey, and returns the Entity parsed from the reply.
        /// </summary>
        public void DomainCompanyByCommunityKey(alnevan.galnelio.entity.Entity entity, DataResultHandler<alnevan.galnelio.entity.Entity> resultHandler)
        {
            Command domainCompanyByCommunityKeyCommand = new Command(PlatformFeature.Company, CompanyCommand.GetDomainCompanyByCommunityCompanyKey);
            domainCompanyByCommunityKeyCommand.AddParameter("EntityDefName", entity.EntityDef);
            domainCompanyByCommunityKeyCommand.AddParameter("CommunityKey", entity.Key);


            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(domainCompanyByCommunityKeyCommand, executeResult =>
            {
                DataResult<alnevan.galnelio.entity.Entity> dataResult = new DataResult<alnevan.galnelio.entity.Entity>(executeResult);
                if (dataResult.CompletedWithoutErrors)
                {
                    var entityResult = executeResult.ResultXml.Element("Entity");
                    if (entityResult != null)
                    {
                        alnevan.galnelio.entity.Entity entityFromResult = new EntityLoader(null).CreateFromXml(entityResult);
                        if (entityFromResult != null)
                        {
                            dataResult.Result = entityFromResult;
                        }
                    }
                }

                processDataResult(dataResult, resultHandler);
            });
        }
    }
}
