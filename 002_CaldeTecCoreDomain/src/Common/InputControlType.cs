/*
 * Input control kinds, numbered in steps of ten from 10 to 50.
 */
namespace CaldeTec.Core.Domain.Common
{
	public enum InputControlType
	{
		TextBox = 10,

		TextArea = 20,

		DropDownList = 30,

		CheckBox = 40,

		RadioButton = 50
	}
}
