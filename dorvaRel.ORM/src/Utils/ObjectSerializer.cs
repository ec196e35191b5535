/*
 * Turns stored system settings into objects and objects back into stored settings, using XML
 * serialization. GetSettingsObject reads a SystemSetting. If it has a type name, GetObjectInstance
 * resolves that name through GetObjectTypeFixed and deserializes the value bytes; otherwise the
 * bytes come back as a new array. The SetSettingsObject overloads go the other way:
 * GetObjectContent serializes the object with an XmlSerializer for its runtime type, and the
 * type's assembly-qualified name is stored next to the XML so a later read can find the type. The
 * byte-array overload stores an empty type name instead, which is what makes a later read return
 * raw bytes. All saving goes through the shared dorvaRelRepository instance.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace dorvaRel.ORM.Utils
{
    using dorvaRel.ORM.Models.Aplikacja;
    public class ObjectSerializer
    {
        /// <summary>
        /// Shared instance; the class keeps no fields of its own, so every call works only from its
        /// arguments and the repository.
        /// </summary>
        public static ObjectSerializer Instance { get; private set; } = new ObjectSerializer();

        public object GetSettingsObject(SystemSetting ss)
        {
            object o = null;

            try
            {
                // An empty type name marks raw binary content, as written by the byte-array
                // SetSettingsObject; any other value is taken as a type name for XML
                // deserialization.
                if (ss.SystemSettingType != string.Empty)
                {
                    o = GetObjectInstance(ss.SystemSettingType, ss.SystemSettingValue);
                }
                else
                {
                    // Copies the stored bytes through a MemoryStream, so the caller gets a new
                    // array with the same length and content rather than the setting's own array.
                    var len = ss.SystemSettingValue.Length;
                    using (var msInput = new MemoryStream(len))
                    {
                        msInput.Write(ss.SystemSettingValue, 0, len);
                        msInput.Position = 0;
                        o = msInput.ToArray();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return o;
        }

        private string GetObjectTypeFixed(string objectType)
        {
            if (objectType.StartsWith("dorvaRel.Settings.MojaFirmaSettings, emSzmal 3,"))
            { objectType = objectType.Replace("dorvaRel.Settings.MojaFirmaSettings, emSzmal 3,", "dorvaRel.Configuration.Settings.MojaFirmaSettings, dorvaRel.Configuration,"); }
            if (objectType.StartsWith("dorvaRel.Settings.MojaFirmaSettings, dorvaRel.Configuration,"))
            { objectType = objectType.Replace("dorvaRel.Settings.MojaFirmaSettings, dorvaRel.Configuration,", "dorvaRel.Configuration.Settings.MojaFirmaSettings, dorvaRel.Configuration,"); }
            if (objectType.StartsWith("dorvaRel.Settings.ProxySettings, emSzmal 3,"))
            { objectType = objectType.Replace("dorvaRel.Settings.ProxySettings, emSzmal 3,", "dorvaRel.Configuration.Settings.ProxySettings, dorvaRel.Configuration,"); }
            if (objectType.StartsWith("dorvaRel.Settings.GeneralSettings, emSzmal 3,"))
            { objectType = objectType.Replace("dorvaRel.Settings.GeneralSettings, emSzmal 3,", "dorvaRel.Configuration.Settings.GeneralSettings, dorvaRel.Configuration,"); }
            if (objectType.StartsWith("dorvaRel.Settings.GlobalSettings, emSzmal 3,"))
            { objectType = objectType.Replace("dorvaRel.Settings.GlobalSettings, emSzmal 3,", "dorvaRel.Configuration.Settings.GlobalSettings, dorvaRel.Configuration,"); }
            if (objectType.StartsWith("dorvaRel.Settings.LookSettings, emSzmal 3,"))
            { objectType = objectType.Replace("dorvaRel.Settings.LookSettings, emSzmal 3,", "dorvaRel.Configuration.Settings.LookSettings, dorvaRel.Configuration,"); }
            if (objectType.StartsWith("dorvaRel.Settings.SmtpSettings, emSzmal 3,"))
            { objectType = objectType.Replace("dorvaRel.Settings.SmtpSettings, emSzmal 3,", "dorvaRel.Configuration.Settings.SmtpSettings, dorvaRel.Configuration,"); }
            if (objectType.StartsWith("dorvaRel.Settings.LicenseSettings, emSzmal 3,"))
            { objectType = objectType.Replace("dorvaRel.Settings.LicenseSettings, emSzmal 3,", "dorvaRel.Configuration.Settings.LicenseSettings, dorvaRel.Configuration,"); }
            if (objectType.StartsWith("dorvaRel.Configuration.Settings"))
            { objectType = objectType.Replace("dorvaRel.Configuration, Version=1.0.0.0,", "dorvaRel.Configuration.Settings, Version=1.0.0.0,"); }

            return objectType;
        }

        public object GetObjectInstance(string objectType, byte[] content)
        {
            objectType = GetObjectTypeFixed(objectType);

            try
            {
                // Resolves without throwing and ignores case. A name that can't be resolved gives
                // null, and the method then returns null instead of an object.
                Type t = Type.GetType(objectType, false, true);
                if (t != null)
                {
                    XmlSerializer xs = new XmlSerializer(t);
                    var len = content.Length;

                    using (var objData = new MemoryStream(len))
                    {
                        objData.Write(content, 0, len);
                        objData.Position = 0;

                        // Decodes the bytes to text for the check, the tag rewrites and the error
                        // messages. Reading leaves the stream at its end, which is why it is
                        // rewound before deserializing.
                        string str_obj_data = new StreamReader(objData).ReadToEnd();

                        try
                        {
                            // Throws on characters not allowed in XML, reported with the type name
                            // and the full text. The check runs on the text before any of the
                            // rewrites below.
                            XmlConvert.VerifyXmlChars(str_obj_data);
                        }
                        catch (XmlException ex)
                        {
                            throw new Exception("Wystąpił problem z odczytem obiektu (VerifyXmlChars): " + objectType + ".\r\n" + ex.Message + "\r\nDane:\r\n" + str_obj_data);
                        }

                        objData.Position = 0;

                        // Renames the opening and closing root tags from NotifySubiektGT to
                        // NotifySubiektGThomebanking for this type, then empties the stream and
                        // refills it from the edited text.
                        if (t.AssemblyQualifiedName.Contains("NotifySubiektGThomebanking"))
                        {
                            str_obj_data = str_obj_data.Replace("<NotifySubiektGT xmlns", "<NotifySubiektGThomebanking xmlns");
                            str_obj_data = str_obj_data.Replace("</NotifySubiektGT>", "</NotifySubiektGThomebanking>");

                            // Each rewrite rebuilds the stream from str_obj_data, which already
                            // holds all earlier edits, so later rewrites stack on earlier ones.
                            objData.SetLength(0);
                            StreamWriter writer = new StreamWriter(objData);
                            writer.Write(str_obj_data);
                            writer.Flush();
                            objData.Position = 0;
                        }

                        if (t.AssemblyQualifiedName.Contains("NotifyWFFaKir"))
                        {
                            str_obj_data = str_obj_data.Replace("<NotifyFaKir xmlns", "<NotifyWFFaKir xmlns");
                            str_obj_data = str_obj_data.Replace("</NotifyFaKir>", "</NotifyWFFaKir>");

                            objData.SetLength(0);
                            StreamWriter writer = new StreamWriter(objData);
                            writer.Write(str_obj_data);
                            writer.Flush();
                            objData.Position = 0;
                        }

                        // cleanup string from weird characters
                        if (str_obj_data.Contains("&#x1F;"))
                        {
                            // The reference is six plain characters of text, so the VerifyXmlChars
                            // check above lets it through; it is removed here, before the
                            // serializer parses it.
                            str_obj_data = str_obj_data.Replace("&#x1F;","");
                            objData.SetLength(0);
                            StreamWriter writer = new StreamWriter(objData);
                            writer.Write(str_obj_data);
                            writer.Flush();
                            objData.Position = 0;

                        }

                        object o = null;
                        try
                        {
                            // Any deserialization failure is rethrown as a plain Exception
                            // carrying the type name and the data text after all rewrites.
                            o = xs.Deserialize(objData);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Wystąpił problem z odczytem obiektu (Deserialize): " + objectType + ".\r\n" + ex.Message + "\r\nDane:\r\n" + str_obj_data);
                        }

                        return o;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return null;
        }

        public byte[] GetObjectContent(object o)
        {
            byte[] data;
            // Uses the runtime type rather than a declared one, so the assembly-qualified name
            // that SetSettingsObject stores names the same type GetObjectInstance will build a
            // serializer for.
            XmlSerializer xs = new XmlSerializer(o.GetType());
            using (var ms = new MemoryStream())
            {
                xs.Serialize(ms, o);
                data = ms.ToArray();
            }

            return data;
        }

        /// <summary>
        /// Stores under a setting id; unlike the name overloads, this path passes no current-user
        /// id.
        /// </summary>
        public void SetSettingsObject(Guid id, object o)
        {
            var data = GetObjectContent(o);
            SetSettingsObject(id, o.GetType().AssemblyQualifiedName, data);
        }

        public void SetSettingsObject(string name, object o)
        {
            var data = GetObjectContent(o);
            SetSettingsObject(name, o.GetType().AssemblyQualifiedName, data);
        }

        /// <summary>
        /// Stores the bytes with an empty type name, so GetSettingsObject later returns them as a
        /// byte array without deserializing.
        /// </summary>
        public void SetSettingsObject(string name, byte[] content)
        {
            SetSettingsObject(name, string.Empty, content);
        }

        private void SetSettingsObject(string name, string typeName, byte[] content)
        {
            // Name-based saves are tied to the currently logged-in security user id held by the
            // repository.
            dorvaRelRepository.Instance.SystemRep.SaveSystemSettings(dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, name, typeName, content);
        }

        private void SetSettingsObject(Guid id, string typeName, byte[] content)
        {
            dorvaRelRepository.Instance.SystemRep.SaveSystemSettings(id, typeName, content);
        }
    }
}
