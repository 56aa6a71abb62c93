global using ParameterInfo = _g3848;
