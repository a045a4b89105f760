/*
 * Extends the company header with a logo, offices, certifications and external references. The
 * copy constructor copies the header through the base class, then clones each office and
 * certification and rebuilds the logo, so the copy's lists hold new objects rather than the
 * source's.
 */
using System.Collections.Generic;
using alnevan.galnelio.@file;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.company
{
    public class Company : CompanyHeader
    {
        public List<EntityExternalRef> ExternalRefs { get; set; }
        public FileItem Logo { get; set; }
        public List<Office> Offices { get; set; }
        public Office PrimaryOffice { get; set; }
        public List<Certification> Certifications { get; set; }

        public Company() : this(null) { }

        public Company(Company company) : base(company)
        {
            // Created before the null check so Offices and Certifications are never null;
            // ExternalRefs, Logo and PrimaryOffice stay null unless set, and ExternalRefs is not
            // copied.
            Offices = new List<Office>();
            Certifications = new List<Certification>();

            if (company == null) { return; }

            // A logo is copied only when it has a file name; the copy keeps the source's BatchId
            // if present, otherwise points at the source's own source file item, or at the source
            // logo itself when that is absent.
            if (company.Logo != null && !string.IsNullOrEmpty(company.Logo.FileName))
            {
                this.Logo = new FileItem() { FileName = company.Logo.FileName };

                if (!string.IsNullOrEmpty(company.Logo.BatchId))
                {
                    this.Logo.BatchId = company.Logo.BatchId;
                }
                else if (company.Logo.SourceFileItem != null)
                {
                    this.Logo.SetSourceFileItem(company.Logo.SourceFileItem);
                }
                else
                {
                    this.Logo.SetSourceFileItem(company.Logo);
                }
            }

            Office primaryOffice = null;
            foreach (Office companyOffice in company.Offices)
            {
                Office primaryOfficeClone = new Office(companyOffice);

                // Matching is by reference, so PrimaryOffice is redirected to the clone of that
                // very object; if the source's primary office is not in its Offices list, the
                // copy's PrimaryOffice ends up null.
                if (company.PrimaryOffice != null && company.PrimaryOffice == companyOffice)
                {
                    primaryOffice = primaryOfficeClone;
                }

                this.Offices.Add(primaryOfficeClone);
            }

            if (company.PrimaryOffice != null)
            {
                this.PrimaryOffice = primaryOffice;
            }

            foreach (Certification certification in company.Certifications)
            {
                Certification certificationClone = new Certification(certification);
                this.Certifications.Add(certificationClone);
            }
        }
    }
}
