/*
 * Gathers four kinds of delivery, install, license, email and file, each kept as a list. The
 * parameterless constructor starts all four lists empty. The copy constructor chains to it, then
 * adds a fresh copy of each element, leaving a list empty wherever the source's list is null.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace alnevan.galnelio.app
{
    /// <summary>
    /// Bindable(true) marks the class, and the install and license lists, for System.ComponentModel
    /// data binding; the email and file lists are marked false.
    /// </summary>
    [Bindable(true)]
    public class Delivery
    {
        public Delivery()
        {
            this.InstallDeliveries = new List<InstallDelivery>();
            this.LicenseDeliveries = new List<LicenseDelivery>();
            this.EmailDeliveries = new List<EmailDelivery>();
            this.FileDeliveries = new List<FileDelivery>();
        }

        public Delivery(Delivery delivery) : this()
        {
            // These null checks let a source whose setters stored null still be copied; the
            // matching list here then stays empty.
            if (delivery.InstallDeliveries != null)
            {
                foreach (InstallDelivery installDelivery in delivery.InstallDeliveries)
                {
                    this.InstallDeliveries.Add(new InstallDelivery(installDelivery));
                }
            }
            if (delivery.LicenseDeliveries != null)
            {
                foreach (LicenseDelivery licenseDelivery in delivery.LicenseDeliveries)
                {
                    this.LicenseDeliveries.Add(new LicenseDelivery(licenseDelivery));
                }
            }
            if (delivery.EmailDeliveries != null)
            {
                foreach (EmailDelivery emailDelivery in delivery.EmailDeliveries)
                {
                    this.EmailDeliveries.Add(new EmailDelivery(emailDelivery));
                }
            }
            if (delivery.FileDeliveries != null)
            {
                foreach (FileDelivery fileDelivery in delivery.FileDeliveries)
                {
                    this.FileDeliveries.Add(new FileDelivery(fileDelivery));
                }
            }
        }

        [Bindable(true)]
        public List<InstallDelivery> InstallDeliveries
        {
            get;
            set;
        }

        [Bindable(true)]
        public List<LicenseDelivery> LicenseDeliveries
        {
            get;
            set;
        }

        /// <summary>
        /// Marked not bindable, unlike the two lists above, though the copy constructor still
        /// copies it.
        /// </summary>
        [Bindable(false)]
        public List<EmailDelivery> EmailDeliveries
        {
            get;
            set;
        }

        [Bindable(false)]
        public List<FileDelivery> FileDeliveries
        {
            get;
            set;
        }
    }
}
