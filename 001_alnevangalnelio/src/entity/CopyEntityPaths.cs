/*
 * Declares contracts for a tree of attribute paths: adding a path string yields an IPath node that
 * can hold nested child paths.
 */
using alnevan.galnelio.file;
using Org.BouncyCastle.Asn1.X509;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace alnevan.galnelio.entity
{
    public interface ICopyEntitySourcePaths
    {
        List<IPath> Paths { get; }
        IPath Add(string path);
    }


    public interface IPath
    {
       
        string AttributeName { get; set; }
        List<IPath> Paths { get; set; }
       
        string ToString();
    }

}
