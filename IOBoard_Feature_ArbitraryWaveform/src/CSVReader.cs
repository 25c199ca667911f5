using System;
using System.IO;

namespace IOBoard_Feature_ArbitraryWaveform
{
    /// <summary>
    /// Reads a comma-separated file line by line. Each line is split on ',' with surrounding
    /// spaces removed; null is returned at the end of the file.
    /// </summary>
    class CSVReader : IDisposable
    {
        StreamReader reader;

        public CSVReader(string path)
        {
            reader = new StreamReader(path);
        }

        public string[] GetCSVLine()
        {
            string line = reader.ReadLine();
            if (line == null)
                return null;
            string[] cells = line.Split(',');
            for (int i = 0; i < cells.Length; i++)
                cells[i] = cells[i].Trim();
            return cells;
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
