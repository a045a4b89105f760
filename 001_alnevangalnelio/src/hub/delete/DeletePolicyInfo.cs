/*
 * Delete policy flags, CanRestore and IsPermanent, kept in a property collection named
 * "DeletePolicy". The class is marked non-browsable, so property grids and designers hide it.
 * Setters return the instance for chaining.
 */
namespace alnevan.galnelio.hub.delete;

using alnevan.galnelio.property;
using System.ComponentModel;

    [Browsable(false)]
    public class DeletePolicyInfo : Propertied
    {
        public DeletePolicyInfo()
            : base("DeletePolicy")
        {}

        public DeletePolicyInfo(PropertyCollection properties)
            : base(properties)
        {}

        public bool CanRestore()
        {
            return Properties.Bool("CanRestore");
        }

        public DeletePolicyInfo CanRestore(bool canRestore)
        {
            Properties.Bool("CanRestore", canRestore);
            return this;
        }

        public bool IsPermanent() 
        {
            return Properties.Bool("IsPermanent");
        }

        public DeletePolicyInfo IsPermanent(bool isPermanent)
        {
            Properties.Bool("IsPermanent", isPermanent);
            return this;
        }
    }
