global using _g0 = Function;
