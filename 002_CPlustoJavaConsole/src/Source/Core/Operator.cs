/*
 * Holds an operator kind; the string constructor makes the operator an explicit cast and keeps the
 * target type name, which otherwise stays "".
 */
using System;

internal sealed class Operator {
	public Op Kind { get; }
	public String ConversionTypeName { get; } = "";

	public Operator(Op kind) {
		Kind = kind;
	}

	public Operator(String conversionTypeName) {
		Kind = Op.OpExplicitCast;
		ConversionTypeName = conversionTypeName;
	}
}
