// A stand-in for the maker's install check, which can't be had here. It always refuses,
// so the program ends right after it starts.
namespace Hamqusharot
{
    class InsertPassword
    {
        public bool CheckInstall()
        {
            return false;
        }
    }
}
