// The only top-level statement; the program ends when this call returns.
_SmallBasicProgram._Main();
