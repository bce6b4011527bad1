/*
 * Scans EC.csv in the working directory row by row and reports through MSG whether the field at
 * index 38 held 90 or more on at least two consecutive data rows. MSG starts empty and stays empty
 * when the file is absent.
 */
using System;
using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace Checklog
{
    public class Analyze
    {
        public void AnalyzeEC(out string MSG)
        {
            MSG = "";
            string filePath = Path.Combine(Environment.CurrentDirectory, "EC.csv");
            uint FSTimeOutCnt = 0;

            if (File.Exists(filePath))
            {
                using (TextFieldParser csvParser = new TextFieldParser(filePath))
                {

                    // CSVファイルに,"#"から始まるコメント文があるかもしれない
                    csvParser.CommentTokens = new string[] { "#" };

                    // そのファイルは","で区切ってあるかもしれない
                    csvParser.SetDelimiters(new string[] { "," });

                    // ファイルのfieldが""で囲ってあるか、しかもそれはスペースを含んだフィールドかもしれない
                    csvParser.HasFieldsEnclosedInQuotes = true;

                    // Skip the header line of the CSV file
                    csvParser.ReadLine();

                    while (csvParser.EndOfData == false)
                    {
                        // Read current line fields, pointer moves to the next line.
                        string[] fields = csvParser.ReadFields();

                        // A row that is too short, or whose field here is not numeric, throws out
                        // of the method.
                        if (Convert.ToInt32(fields[38]) >= 90)
                        {
                            FSTimeOutCnt++;
                        }
                        else
                        {
                            // A value below 90 breaks the run, so only consecutive rows count.
                            FSTimeOutCnt = 0;
                        }

                        if (FSTimeOutCnt >= 2)
                        {
                            // For 95 then 92 the count reaches 2; later resets never clear MSG.
                            MSG = "Fan Error";
                        }

                    }
                }
            }

        }



    }
}
