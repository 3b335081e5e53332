/*
 * Shared identity fields of a stored object: name, integer id, comment and last-modification time.
 */
using System;

namespace Gips.Interface
{
    public interface IEvdaniaObjekt
    {
        string Name { get; set; }

        int Id { get; set; }

        string Kommentar { get; set; }

        DateTime LastModified { get; set; }
    }
}
