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
            // Returns empty text when the key is absent; the first matching line wins.
            string newLine = "";
            string valueOfParametr = "";
            // The file name is relative, so it resolves against the current working directory;
            // code page 1251 must match how the file was saved.
            using StreamReader asw1 = new StreamReader("Options.ini", Encoding.GetEncoding(1251));
            while ((newLine = asw1.ReadLine()) != null)
            {
                // Only the first '=' splits a line: "a=b=c" gives key "a" and value "b=c". Lines
                // without '=' are skipped, and on rewrite they are dropped.
                Regex string1 = new Regex("(?<key>[^=]*)=(?<value>.*)");
                MatchCollection str1 = string1.Matches(newLine);
                if (str1.Count != 0)
                {
                    Match row1 = str1[0];
                    if (row1.Groups["key"].ToString().Trim() == parametr)
                    {
                        valueOfParametr = row1.Groups["value"].ToString().Trim();
                        break; 
                    }
                }
            }
            asw1.Close();
            return valueOfParametr;
        }
    // Установка значения в параметр в ini 
     public static void SetOptions(string parametr, string valueOfParametr)
        {
           
            // + в хеш
            string newLine = "";
            System.Collections.Hashtable options = new System.Collections.Hashtable();
            using StreamReader asw1 = new StreamReader("Options.ini", Encoding.GetEncoding(1251));
            Regex string1;
            MatchCollection str1;
            Match row1;
            
            while ((newLine = asw1.ReadLine()) != null)
            {
                string1 = new Regex("(?<key>[^=]*)=(?<value>.*)");
                str1 = string1.Matches(newLine);
                if (str1.Count != 0)
                {
                    row1 = str1[0];
                    // Hashtable.Add throws on a duplicate key, so a file that repeats a key (after
                    // trimming) makes the update fail before anything is rewritten.
                    options.Add(row1.Groups["key"].ToString().Trim(),row1.Groups["value"].ToString().Trim());
                }
            }
            asw1.Close();
            // обновление и запись ini     
            StreamWriter asw2 = new StreamWriter("Options.ini", false, Encoding.GetEncoding(1251));
            System.Collections.ICollection key = options.Keys;
            string value = "";
            Boolean parametrInIni = false;

            // Hashtable enumeration order is unspecified, so the rewritten file may list keys in a
            // different order than before.
            foreach (string k in key)
            {
                if (k== parametr)
                {
                    value = valueOfParametr;
                    parametrInIni = true;
                }
                else
                    value = options[k].ToString();
                asw2.WriteLine(k + " = " +value);
            }
            if (parametrInIni==false)
                asw2.WriteLine(parametr + " = " + valueOfParametr);
            asw2.Close();
        }

    }
}
