global using _g2700 = OverloadParameterMatcher;
