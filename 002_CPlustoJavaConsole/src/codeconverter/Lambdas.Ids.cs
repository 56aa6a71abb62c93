global using _g3840 = Lambdas;
