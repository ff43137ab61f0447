/*
 * Version number with integer major and minor parts, filled from a string by Parse.
 */
using System;

namespace FenteNor.Cafe.Model
{
    public interface IModelVersionNumber : IModelObject
    {
        int MajorVersion { get; set; }
        int MinorVersion { get; set; }
        
        void Parse(String versionNumberAsString); 
    }
}
