/*
 * Parses an ASN.1 specification in one pass from the constructor, then checks references and
 * builds the list of type assignments that Generate later writes out. Tokenize splits the text
 * into tokens with their lines, CheckBrackets rejects unbalanced brackets before any parsing, and
 * a recursive-descent parser walks modules, imports and assignments with the shared cursor mPos
 * over mTokens. Constructs it doesn't model are passed over by the skip helpers, which move by
 * whole bracket groups. The first syntax error aborts the parse through VSyntaxError, and
 * references are resolved only after all modules are read, so forward references and references
 * between modules both work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ASN1Import
{
    //-----------------------------------------------------------------------
    // Reads an ASN.1 specification, lists its type assignments with its findings, and generates
    // the database ASNV_Configuration.xml for the chosen type.

    public class VConverter
    {
        /// <summary>
        /// These lists hold "Line n: message" strings. mSyntaxErrors gets at most one entry, since
        /// both catch blocks in the constructor return at once; warnings and duplicate-definition
        /// errors found before that failure stay in their lists.
        /// </summary>
        public List<string> mSyntaxErrors = new List<string>();
        public List<string> mSemanticErrors = new List<string>();
        public List<string> mWarnings = new List<string>();
        /// <summary>
        /// Filled only when parsing succeeds; each entry's key equals its list index, which
        /// Generate takes as aKey.
        /// </summary>
        public VTypeList    mTypeList = new VTypeList();

        string          mFilename;
        /// <summary>
        /// mPos indexes the current token; every parse method advances it past what it consumes.
        /// </summary>
        List<VToken>    mTokens = new List<VToken>();
        int             mPos;
        /// <summary>
        /// Modules in file order; Home finds the first one with a given name.
        /// </summary>
        List<VModule>   mModules = new List<VModule>();
        /// <summary>
        /// Every top-level type assignment in file order, duplicates included, so a type defined
        /// twice appears twice in mTypeList; nested types aren't added.
        /// </summary>
        List<VType>     mTypes = new List<VType>();
        /// <summary>
        /// The module-name tokens after each FROM, kept for their lines in the missing-module
        /// warning.
        /// </summary>
        List<VToken>    mImportSources = new List<VToken>();

        /// <summary>
        /// Parallel arrays: an opener and its closer share an index, which CheckBrackets and After
        /// rely on.
        /// </summary>
        static readonly string[] sOpening = { "{", "(", "[", "[[" };
        static readonly string[] sClosing = { "}", ")", "]", "]]" };
        /// <summary>
        /// Tried in order, so "..." is matched before ".." can take its first two dots.
        /// </summary>
        static readonly string[] sSymbols = { "::=", "...", "..", "[[", "]]" };
        /// <summary>
        /// Built-in types that are never complex and refer to nothing; ParseType accepts them with
        /// an optional "{...}" list after them.
        /// </summary>
        static readonly HashSet<string> sSimpleTypes = new HashSet<string> {
            "BOOLEAN", "NULL", "REAL", "INTEGER", "ENUMERATED", "RELATIVE-OID", "EXTERNAL", "ObjectDescriptor",
            "BMPString", "GeneralString", "GraphicString", "IA5String", "ISO646String", "NumericString",
            "PrintableString", "TeletexString", "T61String", "UniversalString", "UTF8String", "VideotexString",
            "VisibleString", "UTCTime", "GeneralizedTime", "TIME", "DATE", "TIME-OF-DAY", "DATE-TIME", "DURATION" };
        /// <summary>
        /// Capitalized words that IsTypeReference rejects, so they are never taken as type or
        /// module names.
        /// </summary>
        static readonly HashSet<string> sKeywords = new HashSet<string> {
            "BEGIN", "END", "DEFINITIONS", "IMPORTS", "EXPORTS", "FROM", "OF", "OPTIONAL", "DEFAULT", "SIZE",
            "COMPONENTS", "WITH", "CLASS", "IMPLICIT", "EXPLICIT", "IDENTIFIER", "STRING" };

        /// <summary>
        /// mLine is the line on which the token starts.
        /// </summary>
        class VToken { public string mText; public int mLine; }

        class VModule
        {
            public string mName;
            /// <summary>
            /// Imported symbol name to the name of the module it comes from; a later FROM for the
            /// same symbol overwrites it.
            /// </summary>
            public Dictionary<string, string> mImports = new Dictionary<string, string>();
            // Defined types by name; null for a skipped construct.
            public Dictionary<string, VType> mDefined = new Dictionary<string, VType>();
            /// <summary>
            /// Every reference parsed in the module, nested ones included; checked only after all
            /// modules are read.
            /// </summary>
            public List<VType> mReferences = new List<VType>();
        }

        // A type as written: complex by itself, or a reference to another type.
        class VType
        {
            public VModule mModule;
            public string  mName;
            public int     mLine;
            /// <summary>
            /// True for SEQUENCE, SET and CHOICE, the OF forms included.
            /// </summary>
            public bool    mComplex;
            /// <summary>
            /// Set only for a dotted "Module.Type" reference; mRefName is null for anything that is
            /// not a reference.
            /// </summary>
            public string  mRefModule;
            public string  mRefName;
        }

        class VSyntaxError : Exception
        {
            /// <summary>
            /// The message carries the "Line n: " prefix that every finding uses.
            /// </summary>
            public VSyntaxError(int aLine, string aMessage) : base("Line " + aLine + ": " + aMessage) { }
        }

        //-----------------------------------------------------------------------
        // CTOR: parses the file; its findings are in the three lists, its types in mTypeList.

        public VConverter(string aFilename)
        {
            mFilename = aFilename;
            try
            {
                // The whole text is tokenized and its brackets checked before parsing; the balance
                // check is what lets After's group loop stop, because past the last token Text
                // gives "" and the depth would never fall back to zero.
                Tokenize(File.ReadAllText(aFilename));
                CheckBrackets();
                // A file of only comments and whitespace has no tokens; Line needs at least one.
                if (mTokens.Count == 0)
                    throw new VSyntaxError(1, "no module found");
                // Peek gives "" only past the last token, so modules are parsed until the tokens
                // run out.
                while (Peek() != "")
                    ParseModule();
            }
            catch (VSyntaxError e) { mSyntaxErrors.Add(e.Message); return; }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                mSyntaxErrors.Add("Line 0: the file can't be read: " + e.Message);
                return;
            }

            // Runs only after a clean parse, so these warnings follow all those added while
            // parsing; each FROM naming a module not in the file adds one.
            foreach (VToken source in mImportSources)
                if (!mModules.Any(m => m.mName == source.mText))
                    Warn(source.mLine, "module '" + source.mText + "' isn't in the file; the imports from it are not checked");
            // A reference whose home module is outside the file is passed over, the warning above
            // covering it; a name registered as null for a skipped construct counts as defined.
            foreach (VModule module in mModules)
                foreach (VType reference in module.mReferences)
                {
                    VModule home = Home(module, reference);
                    if (home != null && !home.mDefined.ContainsKey(reference.mRefName))
                        mSemanticErrors.Add("Line " + reference.mLine + ": type '" + reference.mRefName + "' is not defined");
                }
            // mKey is read before Add, so it equals the entry's index: 0, 1, 2 and so on.
            foreach (VType type in mTypes)
                mTypeList.Add(new VTypeList.Entry { mModule = type.mModule.mName, mName = type.mName, mComplex = IsComplex(type, 0), mKey = mTypeList.Count });
        }

        //-----------------------------------------------------------------------
        // Writes ASNV_Configuration.xml into aDirectory; a null multiplexer value is left out.
        // Gives null on success, else the message for the caller to show.

        public string Generate(string aDirectory, int aKey, string aEncoding, string aProtocol, string aMultiplexer1, string aMultiplexer2)
        {
            // aKey must be an index of mTypeList; the list indexer throws otherwise.
            VTypeList.Entry type = mTypeList[aKey];
            // The XElement constructor ignores a null argument, which is how a null multiplexer is
            // left out; attributes are written in the order given here.
            XElement protocol = new XElement("Protocol",
                new XAttribute("designator", type.mName),
                new XAttribute("module", type.mModule),
                new XAttribute("encoding", aEncoding),
                new XAttribute("underlyingProtocol", aProtocol),
                aMultiplexer1 == null ? null : new XAttribute("multiplexer1", aMultiplexer1),
                aMultiplexer2 == null ? null : new XAttribute("multiplexer2", aMultiplexer2),
                new XAttribute("specification", mFilename));
            // Save replaces an existing file of that name.
            string path = Path.Combine(aDirectory, "ASNV_Configuration.xml");
            try
            {
                new XDocument(new XElement("ASNV_Configuration", protocol)).Save(path);
                return null;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // A directory that doesn't exist gives a DirectoryNotFoundException, an
                // IOException, and ends here.
                return "The database " + path + " can't be written: " + e.Message;
            }
        }

        //-----------------------------------------------------------------------
        // The module in which a reference is looked up; null where it lies outside the file.

        VModule Home(VModule aModule, VType aReference)
        {
            // Order: an explicit "Module.Type" qualifier, then the module an unqualified name is
            // imported from, then the module holding the reference. In module Main importing
            // Record from Base, "Record" and "Base.Id" resolve to Base and "Pdu" to Main.
            string name;
            if (aReference.mRefModule != null)
                name = aReference.mRefModule;
            else if (!aModule.mImports.TryGetValue(aReference.mRefName, out name))
                name = aModule.mName;
            // Null when no module of that name was parsed.
            return mModules.Find(m => m.mName == name);
        }

        /// <summary>
        /// Follows a chain of references to its end and returns the complexity of the type found
        /// there. Alias ::= Record with Record ::= SET gives true; Number ::= Id with Id ::=
        /// INTEGER gives false. An unresolved target, or one registered as null for a skipped
        /// construct, gives false.
        /// </summary>
        bool IsComplex(VType aType, int aDepth)
        {
            // The depth cap ends a reference cycle such as A ::= B, B ::= A; there the reference's
            // own mComplex, false, is returned.
            if (aType.mRefName == null || aDepth > 100)
                return aType.mComplex;
            VModule home = Home(aType.mModule, aType);
            VType target;
            return home != null && home.mDefined.TryGetValue(aType.mRefName, out target) && target != null && IsComplex(target, aDepth + 1);
        }

        void Warn(int aLine, string aMessage)
        {
            mWarnings.Add("Line " + aLine + ": " + aMessage);
        }

        //-----------------------------------------------------------------------
        // Tokens: words, numbers, strings and symbols; comments are dropped.

        void Tokenize(string aText)
        {
            // line counts the newlines passed; branches that cross newlines inside comments or
            // strings count them too, so each token's mLine matches the text.
            int line = 1, i = 0, n = aText.Length;
            while (i < n)
            {
                char c = aText[i];
                int start = i, startLine = line;
                if (c == '\n') { line++; i++; continue; }
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && aText[i + 1] == '-')
                {
                    // to the end of the line or to the next "--"
                    for (i += 2; i < n && aText[i] != '\n' && !(aText[i] == '-' && i + 1 < n && aText[i + 1] == '-'); i++) ;
                    // A closing "--" is consumed; a newline is left for the loop to count.
                    if (i < n && aText[i] == '-') i += 2;
                    continue;
                }
                if (c == '/' && i + 1 < n && aText[i + 1] == '*')
                {
                    for (i += 2; i < n && !(aText[i] == '*' && i + 1 < n && aText[i + 1] == '/'); i++)
                        if (aText[i] == '\n') line++;
                    i += 2;
                    continue;
                }
                // Words and numbers: "RELATIVE-OID" stays one token, while "Id--note" gives "Id"
                // and a comment, because a hyphen that starts "--" ends the word; "0..255" gives
                // "0", "..", "255", since a dot ends a number.
                if (char.IsLetterOrDigit(c) || c == '&')
                {
                    for (i++; i < n && (char.IsLetterOrDigit(aText[i]) || aText[i] == '_' || (aText[i] == '-' && !(i + 1 < n && aText[i + 1] == '-'))); i++) ;
                }
                else if (c == '"' || c == '\'')
                {
                    // A string runs to the next identical quote; the i++ below takes that closing
                    // quote.
                    for (i++; i < n && aText[i] != c; i++)
                        if (aText[i] == '\n') line++;
                    i++;
                    // A letter after a closing single quote is a radix suffix, so '0101'B is one
                    // token.
                    if (c == '\'' && i < n && char.IsLetter(aText[i])) i++;
                }
                else
                {
                    // Anything else is the first symbol of sSymbols found here, else a single
                    // character.
                    string symbol = sSymbols.FirstOrDefault(s => string.CompareOrdinal(aText, i, s, 0, s.Length) == 0);
                    i += symbol == null ? 1 : symbol.Length;
                }
                // Math.Min clamps the end when an unterminated string ran i to n + 1.
                mTokens.Add(new VToken { mText = aText.Substring(start, Math.Min(i, n) - start), mLine = startLine });
            }
        }

        void CheckBrackets()
        {
            Stack<VToken> open = new Stack<VToken>();
            foreach (VToken token in mTokens)
            {
                if (sOpening.Contains(token.mText))
                    open.Push(token);
                else if (sClosing.Contains(token.mText) && (open.Count == 0 || Array.IndexOf(sOpening, open.Pop().mText) != Array.IndexOf(sClosing, token.mText)))
                    throw new VSyntaxError(token.mLine, "unbalanced bracket '" + token.mText + "'");
            }
            if (open.Count > 0)
                throw new VSyntaxError(open.Peek().mLine, "unbalanced bracket '" + open.Peek().mText + "'");
        }

        //-----------------------------------------------------------------------
        // Token access

        string Text(int aIndex)
        {
            // Past the last token "" stands for the end of input; no real token is empty, so ""
            // only ever means the end.
            return aIndex < mTokens.Count ? mTokens[aIndex].mText : "";
        }

        string Peek(int aOffset = 0)
        {
            return Text(mPos + aOffset);
        }

        int Line
        {
            // Past the end, the last token's line is used, so an end-of-file error names the line
            // where the text ran out; the constructor makes sure the token list isn't empty.
            get { return mTokens[Math.Min(mPos, mTokens.Count - 1)].mLine; }
        }

        VSyntaxError Unexpected(string aWanted)
        {
            string found = Peek() == "" ? "the end of the file" : "'" + Peek() + "'";
            // With aWanted null the message reads "unexpected 'x'", else "'w' expected, found
            // 'x'"; the caller throws the result.
            return new VSyntaxError(Line, (aWanted == null ? "unexpected " : aWanted + " expected, found ") + found);
        }

        string Next()
        {
            // Never moves past the end: a missing token becomes a syntax error.
            if (Peek() == "")
                throw Unexpected(null);
            return mTokens[mPos++].mText;
        }

        void Expect(string aText)
        {
            if (Peek() != aText)
                throw Unexpected("'" + aText + "'");
            mPos++;
        }

        static bool IsWord(string aText)
        {
            // Digits don't start a word, so numbers are never names.
            return aText.Length > 0 && (char.IsLetter(aText[0]) || aText[0] == '&');
        }

        static bool IsTypeReference(string aText)
        {
            // Also true for SEQUENCE, CHOICE and other capitalized built-ins; ParseType's switch
            // handles those before making this test.
            return aText.Length > 0 && char.IsUpper(aText[0]) && !sKeywords.Contains(aText);
        }

        // Index after the token at aIndex, or after the bracket group that it opens.
        int After(int aIndex)
        {
            // A non-bracket token runs the loop once and gives aIndex + 1; an opener runs it to
            // the matching closer, so "{ a ( 0 ) }" starting at the "{" gives the index 6 past it.
            int depth = 0;
            do
            {
                if (sOpening.Contains(Text(aIndex))) depth++;
                else if (sClosing.Contains(Text(aIndex))) depth--;
                aIndex++;
            } while (depth > 0);
            return aIndex;
        }

        void SkipItem()
        {
            // Refusing a closer keeps a skip from leaving the group it is in; refusing the end
            // stops a skip at the end of input.
            if (Peek() == "" || sClosing.Contains(Peek()))
                throw Unexpected(null);
            mPos = After(mPos);
        }

        // True where the current token ends an assignment: at END, at the end of the file or
        // where the next assignment starts ("Name ::=", "Name {...} ::=", "name Type ::=").
        bool AtAssignmentEnd()
        {
            if (Peek() == "" || Peek() == "END")
                return true;
            if (!IsWord(Peek()))
                return false;
            // For "name Type ::=" up to three words or dots are passed, enough for "v Mod.Type
            // ::="; "maxId INTEGER ::=" reaches "::=" after one. After "A ::= INTEGER" comes
            // "INTEGER END", no "::=" is found, and ParseAssignment reports "unexpected
            // 'INTEGER'".
            int i = mPos + 1;
            if (Text(i) == "{")
                i = After(i);
            else
                while (i < mPos + 4 && (IsWord(Text(i)) || Text(i) == "."))
                    i++;
            return Text(i) == "::=";
        }

        void SkipAssignment()
        {
            // Passes the left side item by item, bracket groups whole, then the "::=" and the
            // value.
            while (Peek() != "::=")
            {
                if (Peek() == "END" || Peek() == "")
                    throw Unexpected("'::='");
                SkipItem();
            }
            mPos++;
            SkipValue();
        }

        void SkipValue()
        {
            // Takes one item even when the next token already starts an assignment, so "maxId
            // INTEGER ::= 255" consumes 255 before stopping at END.
            do SkipItem(); while (!AtAssignmentEnd());
        }

        //-----------------------------------------------------------------------
        // Name [{ oid }] DEFINITIONS ... ::= BEGIN [EXPORTS ...;] [IMPORTS ...;] assignments END

        void ParseModule()
        {
            VModule module = new VModule();
            // Module names follow type-name rules: capitalized and not a keyword.
            if (!IsTypeReference(Peek()))
                throw Unexpected("module name");
            module.mName = Next();
            mModules.Add(module);
            // An object identifier after the name, such as "{ iso 3 }", is skipped as one group.
            if (Peek() == "{")
                SkipItem();
            Expect("DEFINITIONS");
            // Module options between DEFINITIONS and "::=", such as "AUTOMATIC TAGS", are passed
            // over unread; reaching BEGIN first gives "'::=' expected, found 'BEGIN'".
            while (Peek() != "::=")
            {
                if (Peek() == "BEGIN" || Peek() == "")
                    throw Unexpected("'::='");
                mPos++;
            }
            mPos++;
            Expect("BEGIN");
            // Exports aren't recorded; every token up to the ";" is consumed.
            if (Peek() == "EXPORTS")
                while (Next() != ";") ;
            if (Peek() == "IMPORTS")
                ParseImports(module);
            // Assignments are parsed until END; the end of input first gives "'END' expected".
            while (Peek() != "END")
            {
                if (Peek() == "")
                    throw Unexpected("'END'");
                ParseAssignment(module);
            }
            mPos++;
        }

        void ParseImports(VModule aModule)
        {
            // Symbols are collected until a FROM names their module: "IMPORTS Id, Record FROM
            // Base;" maps Id and Record to Base. Commas are dropped, and "{...}" groups, such as
            // the "{}" after a parameterized symbol, are skipped.
            List<string> symbols = new List<string>();
            for (mPos++; Peek() != ";"; )
            {
                if (Peek() == "{")
                {
                    SkipItem();
                    continue;
                }
                string symbol = Next();
                if (symbol == "FROM")
                {
                    string from = Next();
                    // mPos - 1 is the token Next just read, the module name.
                    mImportSources.Add(mTokens[mPos - 1]);
                    foreach (string s in symbols)
                        aModule.mImports[s] = from;
                    symbols.Clear();
                    // An object identifier after the module name is skipped.
                    if (Peek() == "{")
                        SkipItem();
                }
                else if (symbol != ",")
                    symbols.Add(symbol);
            }
            mPos++;
        }

        void ParseAssignment(VModule aModule)
        {
            // Read before the name, so findings point at the assignment's first line.
            int line = Line;
            if (!IsWord(Peek()))
                throw Unexpected(null);
            string name = Next();
            // Capitalized names are types, classes or sets; lowercase ones are values or objects.
            bool isType = IsTypeReference(name);
            // A "{" right after the name is a parameter list; after the warning the assignment is
            // skipped like a value, and a type name is registered as null below.
            if (Peek() == "{")
            {
                Warn(line, "parameterized " + (isType ? "type" : "value") + " '" + name + "' skipped");
                SkipItem();
            }
            else if (isType && Peek() == "::=")
            {
                mPos++;
                // Classes get a null entry, so references to them count as defined but never as
                // complex.
                if (Peek() == "CLASS" || Peek() == "TYPE-IDENTIFIER" || Peek() == "ABSTRACT-SYNTAX")
                {
                    Warn(line, "information object class '" + name + "' skipped");
                    aModule.mDefined[name] = null;
                    SkipValue();
                    return;
                }
                VType type = ParseType(aModule);
                type.mName = name;
                type.mLine = line;
                // A duplicate is reported while parsing, before any undefined-type error the
                // constructor adds later; the first definition stays in mDefined, but both enter
                // mTypes.
                if (aModule.mDefined.ContainsKey(name))
                    mSemanticErrors.Add("Line " + line + ": type '" + name + "' is defined twice in module '" + aModule.mName + "'");
                else
                    aModule.mDefined[name] = type;
                mTypes.Add(type);
                // The type must end where the next assignment or END starts; extra tokens such as
                // a second INTEGER fail here.
                if (!AtAssignmentEnd())
                    throw Unexpected(null);
                return;
            }
            else if (isType)
                Warn(line, "object or value set '" + name + "' skipped");
            // a value or an object is passed over
            if (isType && !aModule.mDefined.ContainsKey(name))
                aModule.mDefined[name] = null;
            // A type name already in mDefined keeps its entry; the skip starts at the token after
            // the name or its parameter list.
            SkipAssignment();
        }

        //-----------------------------------------------------------------------
        // [tag] [IMPLICIT|EXPLICIT] Type (constraint)*

        VType ParseType(VModule aModule)
        {
            // Line is the line of the type's first token, tags included.
            VType type = new VType { mModule = aModule, mLine = Line };
            // Tags and tagging modes are dropped: "[0] IMPLICIT Record" parses as Record.
            while (Peek() == "[" || Peek() == "IMPLICIT" || Peek() == "EXPLICIT")
                SkipItem();
            string keyword = Next();
            switch (keyword)
            {
                case "SEQUENCE":
                case "SET":
                case "CHOICE":
                    type.mComplex = true;
                    // CHOICE always needs a component list; SEQUENCE and SET without "{" are the
                    // OF forms.
                    if (Peek() == "{" || keyword == "CHOICE")
                    {
                        Expect("{");
                        ParseComponents(aModule, "}");
                        break;
                    }
                    // Both "SEQUENCE SIZE (1..4) OF" and "SEQUENCE (SIZE (1..4)) OF" reach OF
                    // here.
                    if (Peek() == "SIZE")
                        mPos++;
                    if (Peek() == "(")
                        SkipItem();
                    Expect("OF");
                    // A lowercase word before the element type is an element name and is dropped.
                    if (IsWord(Peek()) && char.IsLower(Peek()[0]))
                        mPos++;
                    // The element type is parsed for its references only; its VType isn't kept.
                    ParseType(aModule);
                    break;
                case "OBJECT":
                    Expect("IDENTIFIER");
                    break;
                case "OCTET":
                case "BIT":
                case "CHARACTER":
                    Expect("STRING");
                    // Named bits such as "{ a(0), b(1) }" are skipped.
                    if (Peek() == "{")
                        SkipItem();
                    break;
                case "EMBEDDED":
                    Expect("PDV");
                    break;
                default:
                    if (sSimpleTypes.Contains(keyword))
                    {
                        // Named numbers or enumeration items.
                        if (Peek() == "{")
                            SkipItem();
                        break;
                    }
                    if (!IsTypeReference(keyword))
                    {
                        // Steps back so the error names the token that isn't a type: a component
                        // "x 5" gives "a type expected, found '5'".
                        mPos--;
                        throw Unexpected("a type");
                    }
                    if (Peek() == "." && Peek(1).StartsWith("&"))
                    {
                        // a field of an information object class, not checked
                        mPos += 2;
                        break;
                    }
                    type.mRefName = keyword;
                    // In "Base.Id" the first word is the module and the second the type.
                    if (Peek() == ".")
                    {
                        mPos++;
                        type.mRefModule = keyword;
                        type.mRefName = Next();
                    }
                    // Actual parameters, as in "Param { INTEGER }", are skipped.
                    if (Peek() == "{")
                        SkipItem();
                    // Every reference is recorded for the check after parsing, nested ones
                    // included.
                    aModule.mReferences.Add(type);
                    break;
            }
            // Constraints such as "(0..255)" are skipped, any number of them.
            while (Peek() == "(")
                SkipItem();
            return type;
        }

        // The components of SEQUENCE, SET and CHOICE, up to aClose.
        void ParseComponents(VModule aModule, string aClose)
        {
            while (Peek() != aClose)
            {
                // An extension marker, with an optional "! exception" part taken as one item.
                if (Peek() == "...")
                {
                    mPos++;
                    if (Peek() == "!")
                    {
                        mPos++;
                        SkipItem();
                    }
                }
                else if (Peek() == "[[")
                {
                    mPos++;
                    // In "[[ 2: more ENUMERATED {...} ]]" the version number and colon are skipped
                    // before the group's components.
                    if (Peek(1) == ":")
                        mPos += 2;
                    ParseComponents(aModule, "]]");
                }
                else if (Peek() == "COMPONENTS")
                {
                    mPos++;
                    Expect("OF");
                    ParseType(aModule);
                }
                else
                {
                    // Component names must start lowercase; a capitalized word or a symbol here is
                    // a syntax error.
                    if (!IsWord(Peek()) || !char.IsLower(Peek()[0]))
                        throw Unexpected("a component name");
                    mPos++;
                    ParseType(aModule);
                    // A DEFAULT value is skipped item by item up to the next comma or the closer,
                    // so commas inside a "{...}" value don't end it.
                    if (Peek() == "OPTIONAL")
                        mPos++;
                    else if (Peek() == "DEFAULT")
                        for (mPos++; Peek() != "," && Peek() != aClose; )
                            SkipItem();
                }
                // Any token other than the closer must be a comma: "a INTEGER b BOOLEAN" fails
                // with "',' expected, found 'b'".
                if (Peek() != aClose)
                    Expect(",");
            }
            // Consumes the closer, "}" or "]]".
            mPos++;
        }
    }
}
