/*
 * Holds enums of user profile categories in the FyberPlugin namespace, with
 * missing-XML-documentation warning 1591 switched off around them.
 */
using UnityEngine;

namespace FyberPlugin
{
#pragma warning disable 1591

	/// <summary>
	/// Members are spelled lowercase with underscores, so ToString gives names such as three_g
	/// exactly; each enum's default value is its first member.
	/// </summary>
	public enum UserGender 
	{
		male,
		female,
		other
	}

	public enum UserConnection 
	{
		wifi,
		three_g
	}
	
	public enum UserEducation 
	{
		other, none, high_school, in_college, some_college, associates, bachelors, masters, doctorate
	}	

	public enum UserEthnicity 
	{
		asian, black, hispanic, indian, middle_eastern, native_american, pacific_islander, white, other
	}
	public enum UserMaritalStatus 
	{
		single, relationship, married, divorced, engaged
	}
	
	public enum UserSexualOrientation 
	{
		straight, bisexual, gay, unknown
	}

#pragma warning restore 1591
}
