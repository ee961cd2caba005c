/*
 * Base for localized text tables: each subclass returns jagged arrays, and each public getter
 * returns the inner array at the given index of one table, as the same array and not a copy. An
 * index outside the table throws IndexOutOfRangeException.
 */
namespace TaleConfig{
	public abstract class Strings
    {
		public static readonly string NEWLINE = "<br>";
		
   		public string[] GetLocalizedCreditsString(int index)
    	{
			return GetIndexedLocalizedArray(GetArrayCredits(),index);
    	}
		
		public string[] GetLocalizedHowItWorksString(int index)
    	{
			return GetIndexedLocalizedArray(GetArrayHowItWorks(),index);
    	}
		
		public string[] GetLozalizedLanguageStrings(int index)
    	{
			return GetIndexedLocalizedArray(GetArrayLanguages(), index);
    	}
		
		public string[] GetLocalizedForParentsString(int index)
    	{
			return GetIndexedLocalizedArray(GetArrayForParents(), index);
    	}
		
		public string[] GetLocalizedSocialNetworksShareString(int index)
    	{
			return GetIndexedLocalizedArray(GetSocialNetworksShare(), index);
    	}
		
		/// <summary>
		/// Shared by every getter, with no check beyond the array's own bounds.
		/// </summary>
		private string[] GetIndexedLocalizedArray(string[][] array, int index)
		{
			return array[index];	
		}
		
	    protected abstract string[][] GetArrayHowItWorks();
		protected abstract string[][] GetArrayCredits();
		protected abstract string[][] GetArrayLanguages();
		protected abstract string[][] GetArrayForParents();
		protected abstract string[][] GetSocialNetworksShare();
	}
}
