/*
 * Holds a battery backup record and copies it to and from a binary stream as 56 bytes: a 16-byte
 * type field followed by ten 32-bit integers. The last four of those integers carry the _Save
 * suffix. Reading and writing use the same field order and turn any exception into a false result.
 */
using System;
using System.IO;

namespace TordaVik.GaugeStructure
{
    internal class clPrm4BatteryBackup
    {
        internal byte[] Type_Pile;
        internal int Capa_Restante;
        internal uint Capa_Initiale;
        internal uint Temps_Initial;
        internal int Temps_Restant;
        internal uint Date_Prog_Pile;
        internal uint No_Serie;
        internal int Capa_Restante_Save;
        internal uint Capa_Initiale_Save;
        internal uint Temps_Initial_Save;
        internal int Temps_Restant_Save;

        internal clPrm4BatteryBackup()
        {
            // Fixed at 16 bytes here. Both methods loop over Type_Pile.Length, so replacing the
            // array with one of another length changes the record size.
            Type_Pile = new byte[16];
        }

        internal bool ParseFromReader(BinaryReader pReader)
        {
            bool lRslt = true;
            try
            {
                // ReadByte throws at end of stream, so a record that is cut short falls into the
                // catch. Fields read before the failure keep their new values.
                for (int i = 0; i < Type_Pile.Length; i++)
                {
                    Type_Pile[i] = pReader.ReadByte();
                }
                Capa_Restante = pReader.ReadInt32();
                Capa_Initiale = pReader.ReadUInt32();
                Temps_Initial = pReader.ReadUInt32();
                Temps_Restant = pReader.ReadInt32();
                Date_Prog_Pile = pReader.ReadUInt32();
                No_Serie = pReader.ReadUInt32();
                Capa_Restante_Save = pReader.ReadInt32();
                Capa_Initiale_Save = pReader.ReadUInt32();
                Temps_Initial_Save = pReader.ReadUInt32();
                Temps_Restant_Save = pReader.ReadInt32();
            }
            catch (Exception)
            {
                lRslt = false;
            }
            return lRslt;
        }

        internal bool Write(BinaryWriter pWriter)
        {
            bool lRslt = true;
            try
            {
                for (int i = 0; i < Type_Pile.Length; i++)
                {
                    pWriter.Write(Type_Pile[i]);
                }
                // Each value is written at its own 4-byte width. The order here must match the
                // reader field for field, or every later field shifts.
                pWriter.Write(Capa_Restante);
                pWriter.Write(Capa_Initiale);
                pWriter.Write(Temps_Initial);
                pWriter.Write(Temps_Restant);
                pWriter.Write(Date_Prog_Pile);
                pWriter.Write(No_Serie);
                pWriter.Write(Capa_Restante_Save);
                pWriter.Write(Capa_Initiale_Save);
                pWriter.Write(Temps_Initial_Save);
                pWriter.Write(Temps_Restant_Save);
            }
            catch (Exception)
            {
                lRslt = false;
            }
            return lRslt;
        }

    }
}
