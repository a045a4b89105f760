/*
 * Flat certification record, either built empty or copied from a company Certification. The
 * copying constructor takes each field one for one, using the key's id as Id. The parameterless
 * constructor leaves every property at its default.
 */
using System;
using alnevan.galnelio.company;

namespace alnevan.galnelio.kpi.domain.contacts
{
    public class CertificationInfo
    {
        public long Id { get; set; }
        public long CompanyId { get; set; }
        public string IssuingAgency { get; set; }
        public string ReferenceNumber { get; set; }
        public string Jurisdiction { get; set; }
        public string Classification { get; set; }
        public string Type { get; set; }
        public DateTime IssuedDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string Url { get; set; }
        public bool? IsAllOffices { get; set; }
        public string Notes { get; set; }

        public CertificationInfo()
        {

        }

        /// <summary>
        /// Dereferences certification and its Key without a null check. CompanyId is not copied and
        /// stays 0 unless the caller sets it afterwards.
        /// </summary>
        public CertificationInfo(Certification certification)
        {
            Id = certification.Key.Id;
            IssuingAgency = certification.IssuingAgency;
            ReferenceNumber = certification.ReferenceNumber;
            Jurisdiction = certification.Jurisdiction;
            Classification = certification.Classification;
            Type = certification.Type;
            IssuedDate = certification.IssuedDate;
            ExpirationDate = certification.ExpirationDate;
            Url = certification.Url;
            IsAllOffices = certification.IsAllOffices;
            Notes = certification.Notes;
        }
    }
}
