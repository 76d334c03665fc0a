/*
 * Reads and updates key=value settings in Options.ini in the current directory, always using code
 * page 1251. GetOptions scans lines until a trimmed key equals the requested name and returns its
 * trimmed value, or an empty string if none matches. SetOptions loads every key=value line into a
 * hashtable, then truncates the file and writes all entries back with the requested key set or
 * appended.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;

namespace WorkWithOptions
{
public class OptionsINI
    {
   
    // .NET has code page 1251 only once the code-page encodings are registered
    static OptionsINI()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

    // Получение параметра из ini
    public static string GetOptions(string parametr)
        {
            string newLine = "";
            string valueOfParametr = "";
            using StreamReader reader = new StreamReader("Options.ini", Encoding.GetEncoding(1251));
            while ((newLine = reader.ReadLine()) != null)
            {
                // The key is the text before the first '=' and the value is the rest; for example
                // " Port = 8080 " trims to key "Port" and value "8080". Lines without '=' do not
                // match and are skipped.
                Regex keyValuePattern = new Regex("(?<key>[^=]*)=(?<value>.*)");
                MatchCollection matches = keyValuePattern.Matches(newLine);
                if (matches.Count != 0)
                {
                    Match match = matches[0];
                    if (match.Groups["key"].ToString().Trim() == parametr)
                    {
                        valueOfParametr = match.Groups["value"].ToString().Trim();
                        // The first matching line wins, and any later line with the same key is
                        // ignored.
                        break; 
                    }
                }
            }
            reader.Close();
            return valueOfParametr;
        }
    // Установка значения в параметр в ini 
     public static void SetOptions(string parametr, string valueOfParametr)
        {
           
            // + в хеш
            string newLine = "";
            System.Collections.Hashtable options = new System.Collections.Hashtable();
            using StreamReader reader = new StreamReader("Options.ini", Encoding.GetEncoding(1251));
            Regex keyValuePattern;
            MatchCollection matches;
            Match match;
            
            while ((newLine = reader.ReadLine()) != null)
            {
                keyValuePattern = new Regex("(?<key>[^=]*)=(?<value>.*)");
                matches = keyValuePattern.Matches(newLine);
                if (matches.Count != 0)
                {
                    match = matches[0];
                    // A key that appears twice makes Add throw ArgumentException, which happens
                    // before the file is opened for writing. Lines without '=' are not stored, so
                    // they are dropped from the rewritten file.
                    options.Add(match.Groups["key"].ToString().Trim(),match.Groups["value"].ToString().Trim());
                }
            }
            reader.Close();
            // обновление и запись ini     
            StreamWriter writer = new StreamWriter("Options.ini", false, Encoding.GetEncoding(1251));
            string value = "";
            Boolean parametrInIni = false;

            // Hashtable enumeration order is unspecified, so the rewritten lines may not keep
            // their original order.
            foreach (string k in options.Keys)
            {
                if (k== parametr)
                {
                    value = valueOfParametr;
                    parametrInIni = true;
                }
                else
                    value = options[k].ToString();
                // Each entry is rewritten in the form "key = value", whatever spacing it had
                // before.
                writer.WriteLine(k + " = " +value);
            }
            // A key that was not already in the file is appended as the last line.
            if (parametrInIni==false)
                writer.WriteLine(parametr + " = " + valueOfParametr);
            writer.Close();
        }

    }
}
