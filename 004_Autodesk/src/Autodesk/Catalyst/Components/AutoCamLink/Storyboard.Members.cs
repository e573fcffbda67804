namespace Autodesk.Catalyst.Components.AutoCamLink
{
    public partial class ShotSpecification
    {
        public partial class RecordedElement
        {
            //
            // Wraps a recorded element of a shot.
            //
            internal unsafe RecordedElement(AutoCam.ShotSpecification.RecordedElement* pElement)
            {
                _pElement = pElement;
            }
        }
    }

    public abstract partial class StoryboardObserver
    {
        //
        // Detaches the native observer from its storyboard and frees it; the pointer is nulled
        // so a second call does nothing.
        //
        private unsafe void RemoveThisFromStoryboard()
        {
            AutoCam.StoryboardObserver* pObserver = (AutoCam.StoryboardObserver*)_pObserver;
            if (pObserver != null)
            {
                AutoCam.Storyboard* pBoard = Module1.StoryboardInstance(pObserver);
                if (pBoard != null)
                {
                    Module1.duf(pBoard, pObserver);
                }
                AutoCam.HelperRoutines.delete(pObserver);
                _pObserver = null;
            }
        }
    }

    public partial class Storyboard
    {
        //
        // Disposing and finalizing end the same way: the storyboard is dropped once. Its native
        // object belongs to its parent.
        //
        private void enf()
        {
            eng();
        }

        private unsafe void eng()
        {
            if (!_bIsDestroyed)
            {
                _pBoard = null;
                _bIsDestroyed = true;
            }
        }
    }
}
