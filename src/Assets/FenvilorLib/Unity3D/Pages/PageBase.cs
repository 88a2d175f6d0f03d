/*
 * A page of the application: told by ApplicationBase when it is navigated to and from, before and
 * after it is shown or hidden.
 */
using UnityEngine;

namespace Assets.FenvilorLib.Unity3D.Pages
{
    public class PageBase : MonoBehaviour
    {
        internal bool IsStarted { get; private set; }

        protected virtual void Start()
        {
            IsStarted = true;
        }

        public virtual void OnNavigatedTo(object arg)
        {
        }

        public virtual void OnNavigatedToCompleted()
        {
        }

        public virtual void OnNavigatedFrom()
        {
        }

        public virtual void OnNavigatedFromCompleted()
        {
        }
    }
}
