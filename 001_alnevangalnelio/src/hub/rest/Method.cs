using System;

namespace alnevan.galnelio.hub.rest
{
    /// <summary>
    /// The explicit values 0 to 7 keep serialized numbers stable regardless of member order. A new
    /// verb needs a new number.
    /// </summary>
    [Serializable]
    public enum Method
    {
        //
        // Summary:
        //     GET Method
        GET = 0,
        //
        // Summary:
        //     POST Method
        POST = 1,
        //
        // Summary:
        //     PUT Method
        PUT = 2,
        //
        // Summary:
        //     DELETE Method
        DELETE = 3,
        //
        // Summary:
        //     HEAD Method
        HEAD = 4,
        //
        // Summary:
        //     OPTIONS Method
        OPTIONS = 5,
        //
        // Summary:
        //     PATCH Method
        PATCH = 6,
        //
        // Summary:
        //     MERGE Method
        MERGE = 7
    }
}
