/*
 * Calls OnViewShown on a visual's view model once the visual has a DataContext and sits in the
 * visual tree. It retries when the DataContext changes or the visual attaches later. A weak
 * reference remembers the last view model started, so the same instance is not started twice and
 * is not kept alive.
 */
using System;
using System.ComponentModel;
using Avalonia;
using Avalonia.VisualTree;
using Galrobex.Threading;

namespace Galrobex.Platform.UI;

public class ViewModelAttacher
	{
	readonly OneTimeGate attachGate = new OneTimeGate();
	WeakReference<INotifyPropertyChanged>? vmWeakReference;

	internal void Attach<TViewModel>(Visual visual)
		where TViewModel : IInitializableViewModel
		{
		// Without this gate, every Attach call would add another DataContextChanged handler.
		if(!attachGate.IsOpen())
			{
			return;
			}

		bool ShouldInitializeVM()
			{
			if(vmWeakReference!=null && vmWeakReference.TryGetTarget(out INotifyPropertyChanged? existingVM) && existingVM==visual.DataContext)
				{
				//We already did the work
				return true;
				}

			return false;
			}

		void AttemptVMInit()
			{
			if(visual.DataContext!=null)
				{
				INotifyPropertyChanged? vm=visual.DataContext as INotifyPropertyChanged;
				if(visual.IsAttachedToVisualTree())
					{
					// Skips when the weakly held view model is still the current DataContext; a
					// new DataContext object is started and becomes the remembered one.
					if(!ShouldInitializeVM())
						{
						IInitializableViewModel? initVM = vm as IInitializableViewModel;
						if(initVM!=null)
							{
							vmWeakReference = new WeakReference<INotifyPropertyChanged>(vm!);
							initVM.OnViewShown();
							}
						}
					}
				else
					{
					#pragma warning disable IDE0039
					// Declared first so the lambda can remove itself: it runs once, on the first
					// attachment, then retries initialisation.
					EventHandler<VisualTreeAttachmentEventArgs> handler=null!;
					#pragma warning restore IDE0039
					handler=(o,e)=>
						{
						visual.AttachedToVisualTree-=handler;
						AttemptVMInit();
						};

					visual.AttachedToVisualTree+=handler;
					}
				}
			}

		AttemptVMInit();
		visual.DataContextChanged+=(o, eventArgs) => AttemptVMInit();
		}
	}
