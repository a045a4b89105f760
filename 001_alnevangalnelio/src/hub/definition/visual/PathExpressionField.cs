/*
 * Base class for fields that can be bound either to a plain path or to a path expression with its
 * own data type. ResolvePath prefers the expression and falls back to Path when the expression is
 * null or empty. Setters return the concrete field type T so chained calls keep the derived type.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using System;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
	public abstract class PathExpressionField<T> : Field<T>, IPathedExpression where T : Visual
	{
		[Bindable(true)]
		public virtual string PathExpression()
		{
			return Properties.String("PathExpression");
		}

		public T PathExpression(string expression)
		{
			Properties.String("PathExpression", expression);
			// The cast to T returns the derived field, so chained calls can still reach its own
			// members. The as operator works here because T is constrained to the class Visual.
			return this as T;
		}

		public void SetPathExpression(string expression)
		{
			PathExpression(expression);
		}

		public virtual string ResolvePath()
		{
			// For example, an empty expression with Path a.b resolves to a.b, while a set
			// expression wins over any path.
			return string.IsNullOrEmpty(PathExpression()) ? Path() : PathExpression();
		}

		[Bindable(true)]
		public virtual EntityAttributeDataType PathExpressionDataType()
		{
			// An unset expression data type reads as Text.
			return Properties.EnumOrDefault("PathExpressionDataType",EntityAttributeDataType.Text);
		}

		public T PathExpressionDataType(EntityAttributeDataType dataType)
		{
			Properties.Enum("PathExpressionDataType", dataType);
			return this as T;
		}

		public virtual void Datatize(EntityDef entityDef, EntityAttributeDataType dataType)
		{
			DataType(dataType);
		}

		public PathExpressionField(string name) : base(name)
		{
		}

		public PathExpressionField(PropertyCollection properties) : base(properties)
		{
		}
	}
}
