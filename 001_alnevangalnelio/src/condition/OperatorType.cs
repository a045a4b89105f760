/*
 * Values are implicit from Equals, which is zero, so inserting a member shifts every later one;
 * NotContainedIn is 17.
 */
namespace alnevan.galnelio.condition
{
	/// <summary>
	/// Enumerations of operator types.
	/// </summary>
	public enum OperatorType
	{
		Equals = 0, 
		DoesNotEqual, 
		Contains, 
		DoesNotContain,
		In, 
		NotIn,
		IsGreaterThan, 
		IsGreaterThanOrEqualTo,
		IsLessThan, 
		IsLessThanOrEqualTo, 
		IsEmpty, 
		IsNotEmpty, 
		IsNull, 
		IsNotNull, 
		IsTrue, 
		IsFalse, 
		ContainedIn,
		NotContainedIn
	}
}
