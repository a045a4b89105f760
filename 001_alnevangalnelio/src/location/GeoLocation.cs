/*
 * Coordinate pair held as strings, with a Type string, serialized as a data contract.
 */
using System;
using System.Runtime.Serialization;

namespace alnevan.galnelio.location
{
  [DataContract]
  public class GeoLocation
  {
    [DataMember]
    public string Latitude { get; set; }
    
    [DataMember]
    public string Longitude { get; set; }

    [DataMember]
    public string Type { get; set; }
  }
}
