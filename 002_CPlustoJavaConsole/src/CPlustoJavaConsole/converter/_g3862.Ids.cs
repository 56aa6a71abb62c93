global using FileLines = _g3862;
global using FileConversionState = _g3862;
