// Stand-in for MediaPortal's MediaPortal.Dialogs (the host program is not rebuilt): the OK dialog,
// window 2002, writes its heading and lines to the log instead of showing them.
using MediaPortal.GUI.Library;

namespace MediaPortal.Dialogs
{
    public class GUIDialogOK : GUIWindow
    {
        public string Heading { get; private set; }
        public readonly string[] Lines = new string[4];

        public override int GetID
        {
            get { return 2002; }
            set { }
        }

        public void SetHeading(string heading)
        {
            Heading = heading;
        }

        public void SetLine(int lineNumber, string line)
        {
            Lines[lineNumber] = line;
        }

        public void DoModal(int parentId)
        {
            Log.Info("Dialogue {0} (fenêtre {1}) : {2} | {3} | {4} | {5}", GetID, parentId, Heading, Lines[1], Lines[2], Lines[3]);
        }
    }
}
