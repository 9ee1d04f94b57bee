/*
 * Holds a file path and a file name as a pair, set through the two-argument constructor or through
 * the properties; with the parameterless constructor both stay null until assigned.
 */
namespace UltraWave_Suite.Base_Classes
{
    class FTPFile
    {
        private string m_filePath;
        private string m_fileName;

        public FTPFile()
        { }

        public string p_filePath
        {
            set { m_filePath = value; }
            get { return m_filePath; }
        }

        public string p_fileName
        {
            set { m_fileName = value; }
            get { return m_fileName; }
        }

        public FTPFile(string filePath, string fileName)
        {
            m_filePath = filePath;
            m_fileName = fileName;
        }
    }
}
