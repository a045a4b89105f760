/*
 * Serializable record of an integer code tied to an email, with its generation time, expiry time
 * and active flag; every member is virtual and so can be overridden.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class LaunchCode
    {
        [DataMember] public virtual long Id { get; set; }

        [DataMember] public virtual string Email { get; set; }

        [DataMember] public virtual int Code { get; set; }

        [DataMember] public virtual DateTime GeneratedOn { get; set; }

        [DataMember] public virtual DateTime Expires { get; set; }

        [DataMember] public virtual bool IsActive { get; set; }
    }
}
