/*
 * Renders ChildContent only when the ShowDataCondition delegate returns true; a missing delegate
 * or a false result renders nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace com.evrivo.lib.BlazorComponents.Components.ConditionalDisplayBlocks
{
	/// <summary>
	/// Affiche son contenu seulement quand la condition est vraie
	/// </summary>
	public class ConditionalDisplayBlock : ComponentBase
	{
		[Parameter] public ShowDataConditionDelegate? ShowDataCondition { get; set; }
		[Parameter] public RenderFragment? ChildContent { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// The delegate is called on every render, so the choice is re-evaluated each time;
			// with no delegate the result is null, which is not true.
			if (this.ShowDataCondition?.Invoke() == true)
			{ builder.AddContent(0, this.ChildContent); }
		}

		public delegate bool ShowDataConditionDelegate();
	}
}
