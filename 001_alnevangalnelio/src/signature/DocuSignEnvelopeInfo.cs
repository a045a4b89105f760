/*
 * Plain data holders for a DocuSign envelope: its status, identifiers and timestamps, the request
 * it belongs to, and lists of its documents and of each recipient's status.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.kpi.domain;

using System;
using System.Collections.Generic;

namespace alnevan.galnelio.signature
{
    public class DocuSignEnvelopeInfo
    {   
        public string? Status { get; set; }
        public string? Email { get; set; }
        public string? UserName { get; set; }
        public string? VoidedReason { get; set; }
        public string? EnvelopeId { get; set; }
        public DateTime? TimeGenerated { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? Sent { get; set; }
        public EntityKey RequestEntityKey { get; set; }
        public string? RequestHost { get; set; }
        public List<DocuSignDocument> Documents { get; set; }
        public List<DocuSignRecipientStatus> RecipientStatuses { get; set; }
        /// <summary>
        /// The constructor starts both lists empty and gives RequestEntityKey a fresh key, so
        /// callers can add to the lists and read the key without null checks; every other property
        /// starts null or zero.
        /// </summary>
        public DocuSignEnvelopeInfo()
        {
            Documents = new List<DocuSignDocument>();
            RecipientStatuses = new List<DocuSignRecipientStatus>();
            RequestEntityKey = new EntityKey();
        }
    }

    public class DocuSignDocument 
    { 
        public string? Id { get; set; }
        public string? Name { get; set; }
    }

    public class DocuSignRecipientStatus
    { 
        public int RoutingOrder { get; set; }
        public string? Email { get; set; }
        public string? UserName { get; set; }
        public string? Status { get; set; }
        public string? DeclineReason { get; set; }
        public DateTime? SentOn { get; set; }
        public DateTime? DeliveredOn { get; set; }
        public DateTime? SignedOn { get; set; }
    }
}
