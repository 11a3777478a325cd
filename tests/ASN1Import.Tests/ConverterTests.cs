/*
 * Xunit tests that run VConverter on specifications written to temporary files and check its
 * findings, its type list and the database it writes. Spec is shared with the wizard tests.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using ASN1Import;
using Xunit;

namespace ASN1Import.Tests
{
    public class ConverterTests
    {
        public static string Spec(string aText)
        {
            // A random name keeps the files of different tests apart.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".asn");
            File.WriteAllText(path, aText);
            return path;
        }

        /// <summary>
        /// Two modules covering tags, OF forms, extension markers, version brackets, DEFAULT
        /// values, named bits, a value assignment, both comment styles and an import between
        /// modules.
        /// </summary>
        const string TwoModules = @"
Base { iso 3 } DEFINITIONS AUTOMATIC TAGS ::= BEGIN
EXPORTS Id, Record;
Id ::= INTEGER (0..255)   -- a simple type
Record ::= SET { id Id, name IA5String DEFAULT ""x"", flags BIT STRING { a(0), b(1) } OPTIONAL }
maxId INTEGER ::= 255
END

/* the second module uses the first */
Main DEFINITIONS ::= BEGIN
IMPORTS Id, Record FROM Base;
Pdu ::= CHOICE { rec [0] IMPLICIT Record, list SEQUENCE SIZE (1..4) OF Base.Id, ..., [[ 2: more ENUMERATED { x, y } ]] }
Alias ::= Record
Number ::= Id
END
";

        [Fact]
        public void TwoModulesWithAnImportListTheirTypesInOrder()
        {
            VConverter converter = new VConverter(Spec(TwoModules));

            Assert.Empty(converter.mSyntaxErrors.Concat(converter.mSemanticErrors).Concat(converter.mWarnings));
            // maxId is a value and so isn't listed; types come in file order across modules.
            Assert.Equal(new[] { "Base.Id", "Base.Record", "Main.Pdu", "Main.Alias", "Main.Number" },
                converter.mTypeList.Select(t => t.mModule + "." + t.mName));
            // Pdu is a CHOICE; Alias follows Record to a SET; Number follows Id to INTEGER.
            Assert.Equal(new[] { false, true, true, true, false }, converter.mTypeList.Select(t => t.mComplex));
            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, converter.mTypeList.Select(t => t.mKey));
        }

        [Theory]
        [InlineData("M DEFINITIONS BEGIN\nA ::= INTEGER\nEND", "Line 1: '::=' expected, found 'BEGIN'")]
        [InlineData("M DEFINITIONS ::= BEGIN\nA ::= SEQUENCE { a INTEGER\nEND", "Line 2: unbalanced bracket '{'")]
        [InlineData("M DEFINITIONS ::= BEGIN\nA ::= INTEGER\nB ::= SEQUENCE { a INTEGER b BOOLEAN }\nEND", "Line 3: ',' expected, found 'b'")]
        [InlineData("M DEFINITIONS ::= BEGIN\nA ::= INTEGER\n", "Line 2: 'END' expected, found the end of the file")]
        [InlineData("-- nothing\n", "Line 1: no module found")]
        public void SyntaxErrorsGiveTheirLine(string aText, string aError)
        {
            VConverter converter = new VConverter(Spec(aText));

            Assert.Equal(new[] { aError }, converter.mSyntaxErrors);
        }

        [Fact]
        public void MissingFileIsASyntaxError()
        {
            // A missing file gives one syntax error instead of an exception.
            Assert.Single(new VConverter(Path.Combine(Path.GetTempPath(), "no-such-file.asn")).mSyntaxErrors);
        }

        [Fact]
        public void UndefinedAndDoubleTypesAreSemanticErrors()
        {
            VConverter converter = new VConverter(Spec("M DEFINITIONS ::= BEGIN\nA ::= SEQUENCE { b Missing }\nA ::= BOOLEAN\nEND"));

            Assert.Empty(converter.mSyntaxErrors);
            Assert.Equal(new[] { "Line 3: type 'A' is defined twice in module 'M'", "Line 2: type 'Missing' is not defined" }, converter.mSemanticErrors);
        }

        [Fact]
        public void SkippedConstructsAreWarnings()
        {
            VConverter converter = new VConverter(Spec(@"M DEFINITIONS ::= BEGIN
IMPORTS Ext FROM Elsewhere;
Param { T } ::= SEQUENCE { t T }
THING ::= CLASS { &id INTEGER UNIQUE } WITH SYNTAX { ID &id }
Things THING ::= { { ID 1 } | { ID 2 } }
Uses ::= SEQUENCE { p Param { INTEGER }, e Ext, v THING.&id }
END"));

            // Param and THING are registered as null, so references to them count as defined;
            // THING.&id isn't a reference, and Ext comes from a module outside the file.
            Assert.Empty(converter.mSyntaxErrors.Concat(converter.mSemanticErrors));
            Assert.Equal(new[] {
                "Line 3: parameterized type 'Param' skipped",
                "Line 4: information object class 'THING' skipped",
                "Line 5: object or value set 'Things' skipped",
                "Line 2: module 'Elsewhere' isn't in the file; the imports from it are not checked" }, converter.mWarnings);
            // Only Uses is a plain type assignment.
            Assert.Equal("Uses", converter.mTypeList.Single().mName);
        }

        [Fact]
        public void GenerateWritesTheDatabase()
        {
            string spec = Spec(TwoModules);
            string directory = Path.GetDirectoryName(spec);

            // Key 2 is Main.Pdu; a null second multiplexer leaves its attribute out.
            Assert.Null(new VConverter(spec).Generate(directory, 2, "ber", "ethernet", "0x88DC", null));

            XElement protocol = XDocument.Load(Path.Combine(directory, "ASNV_Configuration.xml")).Root.Element("Protocol");
            Assert.Equal("Pdu", (string)protocol.Attribute("designator"));
            Assert.Equal("Main", (string)protocol.Attribute("module"));
            Assert.Equal("ber", (string)protocol.Attribute("encoding"));
            Assert.Equal("ethernet", (string)protocol.Attribute("underlyingProtocol"));
            Assert.Equal("0x88DC", (string)protocol.Attribute("multiplexer1"));
            Assert.Null(protocol.Attribute("multiplexer2"));
            Assert.Equal(spec, (string)protocol.Attribute("specification"));
        }

        [Fact]
        public void GenerateIntoADirectoryThatCantBeWrittenGivesAMessage()
        {
            // A directory that doesn't exist makes Save fail; the message is returned, not thrown.
            string message = new VConverter(Spec(TwoModules)).Generate(Path.Combine(Path.GetTempPath(), "no", "such", "dir"), 0, "ber", "udp", "*", "*");

            Assert.Contains("can't be written", message);
        }
    }
}
