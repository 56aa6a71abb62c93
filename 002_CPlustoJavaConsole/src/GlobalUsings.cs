global using _g264 = CollectionCopyExtensions;
global using BracketType = _g220;
global using BracketKind = _g220;
global using EnclosureType = _g220;
global using Bracket_Type = _g220;
