/*
 * Holds the reply of an API service call: the raw XML text taken from a successful DataResult,
 * exposed as Payload, plus lists of get, execute and save results that are looked up by Id. Every
 * constructor calls initialize, so the three lists start empty and are never null, even for an
 * error result.
 */
using System.Linq;
using System.Collections.Generic;

using alnevan.galnelio.common;
using alnevan.galnelio.session;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.service
{
    /// <summary>
    //  This class is returned by the service call
    /// </summary>
    public class ApiServiceResult : ServiceResult
    {
        //
        // Public
        //
        public List<get.GetResult> Gets { get; protected set; } 
        public List<execute.ExecuteResult> Executes { get; protected set; }
        public List<save.SaveResult> Saves { get; protected set; }
        public string Xml { get; protected set; } // where the other service results get their data

        // Payload 
        public override string Payload
        {
            get { return Xml; }
        }

        // 
        // Constructor
        //
        public ApiServiceResult()
        {
            initialize();
        }
        public ApiServiceResult(DataResult<string> result) : base(result)
        {
            // Xml is set before initialize runs; the other constructors leave it null, so Payload
            // is then null.
            Xml = result.Result;
            initialize();
        }
        public ApiServiceResult(string errorCaption, string errorDetails) : base(errorCaption, errorDetails)
        {
            initialize();
        }
        private void initialize() 
        {
            Gets = new List<get.GetResult>();
            Executes = new List<execute.ExecuteResult>();
            Saves = new List<save.SaveResult>();
        }


        //
        // FindGetById
        //
        public get.GetResult FindGetById(string id)
        {
            // FirstOrDefault scans in list order, so with duplicate Ids the earliest added entry
            // wins, and an unknown id yields null.
            return Gets.FirstOrDefault(g => g.Id == id);
        }

        public execute.ExecuteResult FindExecuteById(string id)
        {
            return Executes.FirstOrDefault(execute => execute.Id == id);
        }

        public save.SaveResult FindSaveById(string id)
        {
            return Saves.FirstOrDefault(save => save.Id == id);
        }
    }

}// service
