/*
 * Holds a field's name and its index, with a default of empty name and index -1, and shows the
 * name as its text.
 */
using System;


namespace PriveRo.Syvotro.Core.SdeBridge
{
	public class FieldDescriptionNet
	{
		public String FieldName;
		public int FieldIndex;

		public FieldDescriptionNet(String fieldName, int fieldIndex)
		{
			FieldName = fieldName;
			FieldIndex = fieldIndex;
		}

		public FieldDescriptionNet()
		{
			FieldName = String.Empty;
			FieldIndex = -1;
		}

		public override String ToString()
		{
			return FieldName;
		}
	}
}
