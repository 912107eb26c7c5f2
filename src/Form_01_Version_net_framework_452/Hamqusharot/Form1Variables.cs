/*
 * Shared form state: both opened documents, the options window, the dibbur list built by a run,
 * and the start-from-beginning flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;
using System.IO;

namespace Hamqusharot
{
    public partial class Form1 : Form
    {
        FileAccess MainFile;
        FileAccess MefareshFile;
        
        OptionsForm _options = new OptionsForm();
        List<Dibbur> _allDibburim;
        bool _beginFromBeginning = true;
    }
}
