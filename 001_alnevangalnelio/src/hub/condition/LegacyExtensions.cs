/*
 * Turns a list of legacy where-clauses into one hub condition tree. Attribute clauses become data
 * conditions through a ConditionBuilder over a shared list, and current-date offsets map to
 * DateOffset and Current values. And clauses recurse and merge in, Or clauses recurse and join the
 * condition just before them in an AnyOfCondition, and parameter clauses become ParameterCondition
 * checks. Clauses that cannot be mapped are reported through an optional logger and left out.
 * FromOperatorType maps a single operator to a DataConditionType on its own.
 */
using alnevan.galnelio.condition;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.condition
{
	public static class LegacyExtensions
	{
		/// <summary>
		/// This overload passes no source label and no logger, so dropped clauses go unreported.
		/// </summary>
		public static Condition ToCondition(this List<Conditional> whereConditions, bool translateParameters, bool stripQualifier = true)
		{
			return whereConditions.ToCondition(translateParameters, null, null, stripQualifier);
		}

		public static Condition ToCondition(this List<Conditional> whereConditions, bool translateParameters, string sourceLabel, Action<string> errorLogger, bool stripQualifier = true)
		{
			// Null or empty input yields null, not an empty group; the And and Or branches below
			// treat a null child result as nothing to add.
			if (whereConditions == null || whereConditions.Count == 0)
			{
				return null;
			}

			var conditions = new List<Condition>();
			var builder = new ConditionBuilder(conditions);
			foreach (var whereCondition in whereConditions)
			{
				if (whereCondition.Type == ConditionalType.Attribute)
				{
					var name = whereCondition.Name;
					// With stripQualifier set, everything up to the first dot is removed:
					// "Account.Name" becomes "Name", and "a.b.c" becomes "b.c".
					if (stripQualifier)
					{
						var dotIndex = name.IndexOf('.');
						if (dotIndex >= 0)
						{
							name = name.Substring(dotIndex + 1);
						}
					}

					if (whereCondition.ComparisonType == ComparisonType.Date || whereCondition.ComparisonType == ComparisonType.DateTime)
					{
						if (whereCondition.DateType == DateType.CurrentDateOffset)
						{
							var dateOffset = new DateOffset();
							int offset;
							// A failed parse leaves offset at 0, so a non-numeric value gives a
							// zero offset instead of dropping the clause.
							int.TryParse(whereCondition.Value, out offset);
							// Exactly one unit is set: Value "-7" with Week gives Weeks(-7), and
							// any offset type other than Year, Month or Week counts as days.
							switch (whereCondition.DateOffsetType)
							{
								case DateOffsetType.Year:
									dateOffset.Years(offset);
									break;
								case DateOffsetType.Month:
									dateOffset.Months(offset);
									break;
								case DateOffsetType.Week:
									dateOffset.Weeks(offset);
									break;
								default:
									dateOffset.Days(offset);
									break;
							}

							var current = new Current();
							if (whereCondition.ComparisonType == ComparisonType.Date)
							{
								current.Date(true);
							}
							else
							{
								current.DateTime(true);
							}

							switch (whereCondition.Operator)
							{
								case OperatorType.Equals:
									builder.Data(name).EqualTo(dateOffset, current);
									break;
								case OperatorType.DoesNotEqual:
									builder.Data(name).NotEqualTo(dateOffset, current);
									break;
								case OperatorType.IsGreaterThan:
									builder.Data(name).GreaterThan(dateOffset, current);
									break;
								case OperatorType.IsGreaterThanOrEqualTo:
									builder.Data(name).GreaterThanOrEqualTo(dateOffset, current);
									break;
								case OperatorType.IsLessThan:
									builder.Data(name).LessThan(dateOffset, current);
									break;
								case OperatorType.IsLessThanOrEqualTo:
									builder.Data(name).LessThanOrEqualTo(dateOffset, current);
									break;
								// Operators such as Contains, In or IsNull have no offset form
								// here, so they are logged and dropped.
								default:
									if (errorLogger != null)
									{
										errorLogger(string.Format("Unsupported condition operator ComparisonType: {0} DateType: {1} Operator: {2} for {3}", whereCondition.ComparisonType, whereCondition.DateType, whereCondition.Operator, sourceLabel));
									}
									break;
							}

							// The offset clause is finished here, so the literal-value path below
							// is skipped.
							continue;
						}
					}

					string value = null;
					// With translation on, a clause tied to the parameter StartDate gets the
					// placeholder "{Parameters.StartDate}" in place of its literal value.
					if (translateParameters && !string.IsNullOrEmpty(whereCondition.Parameter))
					{
						value = "{Parameters." + whereCondition.Parameter + "}";
					}
					else
					{
						value = whereCondition.Value;
					}

					if (!string.IsNullOrEmpty(value))
					{
						if (whereCondition.ComparisonType == ComparisonType.Date || whereCondition.ComparisonType == ComparisonType.DateTime)
						{
							DateTime specificDateTime;
							if (DateTime.TryParse(value, out specificDateTime))
							{
								// A parsed date is rewritten in the sortable yyyy-MM-ddTHH:mm:ss
								// form, which keeps whole seconds and carries no time zone.
								value = specificDateTime.ToString("yyyy-MM-ddTHH:mm:ss");
							}
							else
							{
								if (errorLogger != null)
								{
									errorLogger(string.Format("Could not parse the specific datetime filter as a datetime {0} for {1}. Dropping.", whereCondition.Value, sourceLabel));
								}
								// A value that DateTime.TryParse rejects drops the whole clause;
								// the log message shows the clause's original Value.
								continue;
							}
						}
					}
					switch (whereCondition.Operator)
					{
						case OperatorType.Contains:
							builder.Data(name).Contains(value);
							break;
						case OperatorType.DoesNotContain:
							builder.Data(name).DoesNotContain(value);
							break;
						case OperatorType.DoesNotEqual:
							builder.Data(name).NotEqualTo(value);
							break;
						case OperatorType.Equals:
							builder.Data(name).EqualTo(value);
							break;
						// IsNull and IsEmpty both become HasNoValue, and IsNotNull and IsNotEmpty
						// both become HasValue.
						case OperatorType.IsNull:
							builder.Data(name).HasNoValue();
							break;
						case OperatorType.IsNotNull:
							builder.Data(name).HasValue();
							break;
						case OperatorType.IsGreaterThan:
							builder.Data(name).GreaterThan(value);
							break;
						case OperatorType.IsGreaterThanOrEqualTo:
							builder.Data(name).GreaterThanOrEqualTo(value);
							break;
						case OperatorType.IsLessThan:
							builder.Data(name).LessThan(value);
							break;
						case OperatorType.IsLessThanOrEqualTo:
							builder.Data(name).LessThanOrEqualTo(value);
							break;
						case OperatorType.IsFalse:
							builder.Data(name).IsFalse();
							break;
						case OperatorType.IsTrue:
							builder.Data(name).IsTrue();
							break;
						case OperatorType.IsEmpty:
							builder.Data(name).HasNoValue();
							break;
						case OperatorType.IsNotEmpty:
							builder.Data(name).HasValue();
							break;
						// Values split on commas with no trimming; "a, b" gives "a" and " b". A
						// null value is logged and dropped.
						case OperatorType.In when value == null:
						case OperatorType.NotIn when value == null:
							if (errorLogger != null)
							{
								errorLogger(string.Format("Dropping {0} where clause from {1} since it has no value", whereCondition.Operator, sourceLabel));
							}
							break;
						// An empty string is not null, so it reaches this case, and Split yields
						// one empty item.
						case OperatorType.In:
							builder.Data(name).In(value.Split(new char[] { ',' }));
							break;
						case OperatorType.NotIn:
							builder.Data(name).NotIn(value.Split(new char[] { ',' }));
							break;
						// An unsupported operator is logged and its clause dropped, and the loop
						// goes on to the next clause.
						default:
							if (errorLogger != null)
							{
								errorLogger(string.Format("Dropping {0} where clause from {1} since it is not supported in hub", whereCondition.Operator, sourceLabel));
							}
							break;
					}
				}
				else if (whereCondition.Type == ConditionalType.And)
				{
					// And children are converted with the same flags, label and logger, then
					// merged into this level.
					var childConditions = whereCondition.Conditionals.ToCondition(translateParameters, sourceLabel, errorLogger, stripQualifier);
					if (childConditions is AllOfCondition)
					{
						// An AllOf result is flattened: its children join this list directly
						// rather than as a nested group.
						conditions.AddRange(childConditions as AllOfCondition);
					}
					else if (childConditions is DataCondition || childConditions is ParameterCondition)
					{
						conditions.Add(childConditions);
					}
					else if (childConditions != null && errorLogger != null)
					{
						// Any other non-null kind of result is logged and discarded; a null result
						// is skipped without a log.
						errorLogger(string.Format("Did not have the expected AllOfCondition or DataCondition result from And generateConditions for {0}", sourceLabel));
					}
				}
				else if (whereCondition.Type == ConditionalType.Or)
				{
					// Or children are converted the same way, then joined by OR to the condition
					// added just before this clause.
					var childConditions = whereCondition.Conditionals.ToCondition(translateParameters, sourceLabel, errorLogger, stripQualifier);

					if (childConditions is AllOfCondition || childConditions is DataCondition || childConditions is ParameterCondition)
					{
						// Or binds only to the previous entry: for clauses A, Or B, Or C the list
						// goes [A], then [AnyOf(A, B)], then [AnyOf(A, B, C)].
						var lastCondition = conditions.LastOrDefault();
						if (lastCondition != null)
						{
							var lastConditionAsAnyOf = lastCondition as AnyOfCondition;
							if (lastConditionAsAnyOf != null)
							{
								if (childConditions is DataCondition || childConditions is ParameterCondition)
								{
									lastConditionAsAnyOf.Add(childConditions);
								}
								else
								{
									// For an AllOf, its children are added
									// one by one to the AnyOf instead of as a group.
									foreach (var childCondition in childConditions)
									{
										lastConditionAsAnyOf.Add(childCondition);
									}
								}
							}
							else
							{
								var orConditions = new List<Condition>();
								// The previous condition is taken out of the list and placed first
								// in the new AnyOf, which is then appended, so the group takes
								// that condition's place at the end.
								conditions.Remove(lastCondition);
								orConditions.Add(lastCondition);
								// A result with no children is added whole; one with children, an
								// AllOf, adds its children instead.
								if (childConditions.Count() > 0)
								{
									orConditions.AddRange(childConditions);
								}
								else
								{
									orConditions.Add(childConditions);
								}

								conditions.Add(new AnyOfCondition(orConditions));
							}
						}
						else
						{
							// With nothing before it, the Or result is added as it stands.
							conditions.Add(childConditions);
						}
					}
					else if (childConditions != null && errorLogger != null)
					{
						errorLogger(string.Format("Did not have the expected AllOfCondition or DataCondition result from Or generateConditions for {0}", sourceLabel));
					}
				}
				else if (whereCondition.Type == ConditionalType.Parameter)
				{
					// Only emptiness checks on a parameter are supported; each becomes a
					// ParameterCondition that names the parameter as written, with no qualifier
					// stripping.
					switch (whereCondition.Operator)
					{
						case OperatorType.IsEmpty:
							var isEmptyCondition = new ParameterCondition();
							isEmptyCondition.Name(whereCondition.Name);
							isEmptyCondition.ConditionType(DataConditionType.HasNoValue);
							conditions.Add(isEmptyCondition);
							break;
						case OperatorType.IsNotEmpty:
							var isNotEmptyCondition = new ParameterCondition();
							isNotEmptyCondition.Name(whereCondition.Name);
							isNotEmptyCondition.ConditionType(DataConditionType.HasValue);
							conditions.Add(isNotEmptyCondition);
							break;
						default:
							if (errorLogger != null)
							{
								errorLogger(string.Format("Encountered an unsupported where condition type of {0} for {1}", whereCondition.Type, sourceLabel));
							}
							break;
					}
				}
				else if (errorLogger != null)
				{
					// Clause types other than Attribute, And, Or and Parameter are logged and
					// skipped.
					errorLogger(string.Format("Encountered an unsupported where condition type of {0} for {1}", whereCondition.Type, sourceLabel));
				}
			}

			// The result is unwrapped where possible: a lone condition with no children is
			// returned as is, and a lone group with one child returns that child.
			if (conditions.Count == 1)
			{
				if (conditions[0].Count() == 0)
				{
					return conditions[0];
				}

				if (conditions[0].Count() == 1)
				{
					return conditions[0].First();
				}
			}

			// Every other case is wrapped in AllOf, including a lone group with several children,
			// and an empty list when every clause was dropped, which yields an empty AllOf rather
			// than null.
			return new AllOfCondition(conditions);
		}

		public static DataConditionType FromOperatorType(OperatorType operatorType)
		{
			// Operators missing from the switch keep this initial Contains.
			DataConditionType conditionType = DataConditionType.Contains;
			switch (operatorType)
			{
				case OperatorType.Equals:
					conditionType = DataConditionType.EqualTo;
					break;
				case OperatorType.DoesNotEqual:
					conditionType = DataConditionType.NotEqualTo;
					break;
				case OperatorType.Contains:
					conditionType = DataConditionType.Contains;
					break;
				case OperatorType.DoesNotContain:
					conditionType = DataConditionType.DoesNotContain;
					break;
				case OperatorType.In:
					conditionType = DataConditionType.In;
					break;
				case OperatorType.NotIn:
					conditionType = DataConditionType.NotIn;
					break;
				case OperatorType.IsGreaterThan:
					conditionType = DataConditionType.GreaterThan;
					break;
				case OperatorType.IsGreaterThanOrEqualTo:
					conditionType = DataConditionType.GreaterThanOrEqualTo;
					break;
				case OperatorType.IsLessThan:
					conditionType = DataConditionType.LessThan;
					break;
				case OperatorType.IsLessThanOrEqualTo:
					conditionType = DataConditionType.LessThanOrEqualTo;
					break;
				case OperatorType.IsEmpty:
					conditionType = DataConditionType.HasNoValue;
					break;
				case OperatorType.IsNotEmpty:
					conditionType = DataConditionType.HasValue;
					break;
				case OperatorType.IsNull:
					conditionType = DataConditionType.HasNoValue;
					break;
				case OperatorType.IsNotNull:
					conditionType = DataConditionType.HasValue;
					break;
				case OperatorType.IsTrue:
					conditionType = DataConditionType.IsTrue;
					break;
				case OperatorType.IsFalse:
					conditionType = DataConditionType.IsFalse;
					break;
			}

			return conditionType;
		}
	}
}
