/*
 * Gives data results that carry a Boolean their own non-generic type name.
 */
using System;
using alnevan.galnelio.common;

namespace alnevan.galnelio.Common
{
    public class BoolDataResult : DataResult<Boolean>
    {
    }
}
