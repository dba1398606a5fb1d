/*
 * Turns any object into a BinaryFormatter byte stream held in memory and hands it back rewound to
 * the start, ready for reading.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace BRANELOR.infoBox.WebClient
{
    namespace Klassen
    {
        //Diese Klasse ist für die Serialization (Transfer) von Objekten zuständig.

        class DeSerialization
        {

            #region Serealisiert das Objekt (verpackt es)
            public Stream Serialization(object Obj2Ser)
            {
                try
                {
                    Stream serializedStream = new MemoryStream(20000);     //geht nicht ganz bis 20000 wird automatisch verlängert
                    BinaryFormatter FormatterTemp = new BinaryFormatter();
                    FormatterTemp.Serialize(serializedStream, Obj2Ser);
                    // Rewinding lets the caller read from the first byte. Without it, reads would
                    // start at the end and return nothing.
                    serializedStream.Seek(0, System.IO.SeekOrigin.Begin);
                    return serializedStream;
                }
                catch (Exception ex)
                {
                    // Every failure, for example a SerializationException for a type not marked
                    // serializable, reaches the caller as InvalidOperationException with the
                    // original as its inner exception.
                    throw new InvalidOperationException("Fehler bei Serialization()!",ex);
                }
            }
            #endregion

        }
    }
           
}
