/*
 * Pairs a culture code with a list of controls; both non-default constructors copy each control
 * through the Control copy constructor, so the new list shares no Control objects with its source.
 */
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.ui
{
	public class CultureTemplate
	{
		/// <summary>
		/// Leaves Code and Controls null.
		/// </summary>
		public CultureTemplate() { }
		public CultureTemplate(CultureTemplate otherCultureTemplate)
		{
			Code = otherCultureTemplate.Code;
			Controls = otherCultureTemplate.Controls.Select(control => new Control(control)).ToList();
		}
		/// <summary>
		/// Select throws ArgumentNullException if controls is null.
		/// </summary>
		public CultureTemplate(string code, List<Control> controls)
		{
			Code = code;
			Controls = controls.Select(control => new Control(control)).ToList();
		}

		public string Code { get; set; }
		public List<Control> Controls { get; set; }
	}
}
