/*
 * Carries one command execution request, made of a command name, an id, parameters and context
 * parameters, and turns itself into XML through ExecuteRequestLoader.
 */
using alnevan.galnelio.context;
using alnevan.galnelio.parameter;
using alnevan.galnelio.service.execute.loader;
using alnevan.galnelio.session;
using System;

namespace alnevan.galnelio.service.execute
{
    public class ExecuteRequest : IRequest
    {
        public String Id { get; set; }
        public ContextParameterCollection ContextParameters { get; set; }
        public string CommandName { get; set; }
        public ParameterCollection Parameters { get; set; }


        /// <summary>
        /// Each request gets a new GUID as its id and starts with an empty
        /// ContextParameterCollection as Parameters; ContextParameters stays null until it is set.
        /// </summary>
        public ExecuteRequest()
        {
            Id = Guid.NewGuid().ToString();
            Parameters = new ContextParameterCollection();

        }
        public string ToXml(SessionInstance session)
        {
            return new ExecuteRequestLoader().CreateXml(this).ToString();
        }
    }
}
