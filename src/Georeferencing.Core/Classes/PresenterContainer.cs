/*
 * Bundles a presenter with its string key and lifecycle step as a settable record.
 */
using Solribex.Presentation.View.UseCase;
using Solribex.Presentation.View;

namespace Georeferencing.Core.Classes
{
	public class PresenterContainer
	{
		public string Key { get; set; }
		public Presenter Presenter { get; set; }
		public LifecycleStep LifecycleStep { get; set; }
	}
}
