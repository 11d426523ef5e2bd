/*
 * Collects staff photos from SIMS into the static Photos list, and Finish empties that list.
 * Export ensures NewSIMSStaff is set up and loaded, then asks TPPerson for each cached employee's
 * photo XML. It keeps only employees whose XML has a PersonPhotos/PersonPhoto/Photo element.
 * Reflate turns a hex string into an Image.
 */
using SIMS.Processes;


using System.Xml.Linq;

using System.Collections.Generic;

using System.Drawing;
using System.IO;

namespace SIMSInterface
{
    public class Photo
    {
        public static List<Contracts.StaffPhotos.Photos> Photos = new List<Contracts.StaffPhotos.Photos>();

        public static void Finish()
        {
            Photos.Clear();
        }

        public static void Export(string Server, string Database, string User, string Password)
        {

            // When NewSIMSStaff is already set up, the connection details passed here are ignored
            // and its existing setup is used.
            if (!NewSIMSStaff.isSet)
            {
                NewSIMSStaff.SetUp(Server, Database, User, Password);
            }
            // Load fetches nothing if the cache already exists, so photos follow whatever staff
            // list was loaded earlier.
            NewSIMSStaff.Load();

            Photos.Clear();

            TPPerson tpPerson = new TPPerson();

            foreach (NewSIMSStaff.SIMSEmployee employee in NewSIMSStaff.Employees)
            {

                Contracts.StaffPhotos.Photos photo = new Contracts.StaffPhotos.Photos();
                photo.PersonID = (int)employee.PersonID;
                photo.NINumber = employee.NINumber;

                string xml = tpPerson.GetXmlPersonPhotos(photo.PersonID);
                if (!string.IsNullOrEmpty(xml))
                {

                    XDocument root = XDocument.Parse(xml);
                    if (root != null)
                    {
                        // Only the first PersonPhoto element is read, and any error while reading
                        // it skips that employee without logging.
                        try
                        {
                            XElement personphotos = root.Element("PersonPhotos");
                            if (personphotos != null)
                            {
                                XElement personphoto = personphotos.Element("PersonPhoto");
                                if (personphoto != null)
                                {
                                    XElement pic = personphoto.Element("Photo");
                                    if (pic != null)
                                    {
                                        photo.Photo = pic.Value;
                                        Photos.Add(photo);
                                    }
                                }

                            }
                        }
                        catch
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each pair of hex digits becomes one byte, so "FFD8" gives 0xFF then 0xD8; an odd-length
        /// string throws on the last pair. The stream is not disposed because Image.FromStream
        /// needs it open for the image's lifetime.
        /// </summary>
        public static Image Reflate(string query)
        {
            int ilen = query.Length;
            byte[] b1 = new byte[ilen / 2];

            for (int i = 0; i < ilen; i = i + 2)
            {
                b1[i / 2] = System.Convert.ToByte(query.Substring(i, 2), 16);
            }

            Stream strm = new MemoryStream(b1) { Position = 0 };

            return System.Drawing.Image.FromStream(strm, false, true);


        }


    }
}
