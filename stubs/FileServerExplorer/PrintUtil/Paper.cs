// Stand-in for the file server client's printer library: a paper of a printer, with the driver's number for it.
namespace PrintUtil
{
    public class Paper
    {
        private readonly string m_name;
        private readonly int m_number;

        public Paper(string name, int number)
        {
            m_name = name;
            m_number = number;
        }

        public int paperNum()
        {
            return m_number;
        }

        public override string ToString()
        {
            return m_name;
        }
    }
}
