/*
 * Carries the outcome of a server call: error and confirmation lists, optional diagnostics,
 * notified items and controller state, serialized with Newtonsoft.Json. DataResult builds on it to
 * add a payload, and the copy constructor lets one result take over another's messages.
 */
using System;
using System.Collections.Generic;
using alnevan.galnelio.controller;
using alnevan.galnelio.diagnostics;
using alnevan.galnelio.domainnotification;
using alnevan.galnelio.message;
using Newtonsoft.Json;

namespace alnevan.galnelio.common
{
    public class Result
    {
        public virtual String Id { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ServerDiagnostics Diagnostics { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ErrorMessage> Errors { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public List<ConfirmationMessage> Confirmations { get; set; }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public NotifiedItemCollection NotifiedItems { get; set; }
        
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public ControllerState ControllerState { get; set; }
        
        /// <summary>
        /// With DefaultValueHandling.Ignore, a false flag is omitted from the JSON.
        /// CompletedWithoutErrors is therefore written only on success, and HasErrors only on
        /// failure.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool CompletedWithoutErrors { get { return !HasErrors; } }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool HasErrors { get { return Errors.Count > 0; } }

        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public bool HasConfirmations { get { return Confirmations.Count > 0; }}

        /// <summary>
        /// Both lists start empty, not null. HasErrors, HasConfirmations and the Add methods rely
        /// on that. Empty lists are still written to JSON, because only null counts as their
        /// default.
        /// </summary>
        public Result()
        {
            Errors = new List<ErrorMessage>();
            Confirmations = new List<ConfirmationMessage>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so that Errors exists before AddError
        /// runs.
        /// </summary>
        public Result(string errorCaption, string errorMessage) : this()
        {
            AddError(new ErrorMessage(errorCaption, errorMessage));
        }

        /// <summary>
        /// Assigns the other result's list references rather than copying the lists. An error added
        /// to either result afterwards therefore shows up in both.
        /// </summary>
        public Result(Result result)
        {
            Id = result.Id;
            Errors = result.Errors;
            Confirmations = result.Confirmations;
            NotifiedItems = result.NotifiedItems;
            Diagnostics = result.Diagnostics;
        }

        public void AddError(ErrorMessage error)
        {
            Errors.Add(error);
        }

        public void AddErrors(IEnumerable<ErrorMessage> errors)
        {
            Errors.AddRange(errors);
        }

        public void AddConfirmations(IEnumerable<ConfirmationMessage> confirmations)
        {
            Confirmations.AddRange(confirmations);
        }

        public void AddConfirmation(string caption, string detail)
        {
            Confirmations.Add(new ConfirmationMessage(caption, detail));
        }
    }
}
