/*
 * Keeps an ordered observer list. Notify calls Update, and LoadResources forwards the call, on
 * each attached observer in attach order.
 */
using System.Collections;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
	public abstract class Subject
	{
        protected ArrayList IObservers = new ArrayList();

		/// <summary>
		/// ArrayList allows duplicates, so attaching twice means two calls per broadcast; Detach
		/// removes one occurrence.
		/// </summary>
		public void Attach(IObserver newIObserver)
		{
			IObservers.Add(newIObserver);
		}
		
		public void Detach(IObserver detachIObserver)
		{
			IObservers.Remove(detachIObserver);
		}
		
		public void Notify()
		{
			foreach (IObserver thisIObserver in IObservers)
			{
                thisIObserver.Update();			
			}
		}

        public void LoadResources()
        {
            foreach (IObserver thisIObserver in IObservers)
            {
                thisIObserver.LoadResources();
            }
        }
	}
}
