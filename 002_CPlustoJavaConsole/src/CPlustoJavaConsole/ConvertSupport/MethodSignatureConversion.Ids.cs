global using _g3746 = MethodSignatureConversion;
