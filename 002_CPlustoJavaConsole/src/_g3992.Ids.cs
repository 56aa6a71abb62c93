global using ConvertedType = _g3992;
