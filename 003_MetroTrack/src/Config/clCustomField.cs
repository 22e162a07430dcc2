/*
 * Describes a user-defined field, a name plus a flag telling whether it is defined, that reads and
 * writes itself on binary streams in a fixed order and returns false instead of throwing when the
 * stream fails.
 */
using System;

using System.IO;

namespace MetroTrack.Config
{
    internal class clCustomField
    {
        internal string Name
        {
            get;
            set;
        }

        internal bool Defined
        {
            get;
            set;
        }

        internal clCustomField()
        {
            Name = string.Empty;
            Defined = false;
        }

        // lecture data sur fichier
        internal bool Read(BinaryReader pBr)
        {
            try
            {
                // ReadString expects the length-prefixed form written by
                // BinaryWriter.Write(string) in Write; if the boolean read then fails, Name keeps
                // its new value.
                Name = pBr.ReadString();
                Defined = pBr.ReadBoolean();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        // ecriture data sur fichier
        internal bool Write(BinaryWriter pBw)
        {
            try
            {
                // A null Name makes BinaryWriter throw, and the catch turns that into a false
                // result.
                pBw.Write(Name);
                pBw.Write(Defined);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
