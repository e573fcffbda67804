/*
 * Wraps a name string and returns it from ToString, so an instance displays as that name.
 */
namespace PriveRo.SyvotroPlus.PlugIns.Solvers.LasPointConversion.Base
{
    public class BaseDataPackerNet
    {
        private string name;

        public BaseDataPackerNet(string name)
        {
            this.name = name;
        }

        public override string ToString()
        {
            return name;
        }
    }
    
    
}
