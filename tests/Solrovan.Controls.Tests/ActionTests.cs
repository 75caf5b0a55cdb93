/*
 * Checks how actions keep and resolve their parameters. An ActionOperation is written to XML and
 * read back through RoundTrip, and ActionData resolves a MethodParam's value from its default, an
 * environment variable or a constant. ActionData also keeps one method per operation id. Each test
 * builds its own objects, and the tests share no state.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Solrovan.Actions;
using Solrovan.Conditions;
using Xunit;

namespace Solrovan.Controls.Tests
{
    public class ActionTests
    {
        /// <summary>
        /// Writes the operation to an in-memory string with XmlSerializer and reads a new object
        /// from it. Anything the serializer does not carry comes back empty or default.
        /// </summary>
        static ActionOperation RoundTrip(ActionOperation op)
        {
            var ser = new XmlSerializer(typeof(ActionOperation));
            var sw = new StringWriter();
            ser.Serialize(sw, op);
            return (ActionOperation)ser.Deserialize(new StringReader(sw.ToString()));
        }

        [Fact]
        public void Operation_round_trips_through_xml()
        {
            var op = new ActionOperation("op1", null, new Dictionary<string, MethodParam>
            {
                { "count", new MethodParam((object)5) },
                { "path", new MethodParam("HOME_DIR") { DefaultValue = "/tmp" } },
            }) { DisplayName = "Copy", IfError = EIfError.Stop };

            ActionOperation back = RoundTrip(op);

            Assert.Equal("op1", back.ID);
            Assert.Equal("Copy", back.DisplayName);
            Assert.Equal(EIfError.Stop, back.IfError);
            // The boxed int 5 must come back as an int, because Equal compares it with the int 5
            // through object equality, and a string or long would not match.
            Assert.Equal(5, back.Params["count"].ConstValue);
            Assert.Equal("HOME_DIR", back.Params["path"].EnvVariableID);
            Assert.Equal("/tmp", back.Params["path"].DefaultValue);
        }

        [Fact]
        public void Parameter_without_any_value_round_trips()
        {
            var op = new ActionOperation("op2", null, new Dictionary<string, MethodParam>
            {
                { "empty", new MethodParam() },
                { "after", new MethodParam((object)"x") },
            });
            ActionOperation back = RoundTrip(op);
            // A parameter with no constant, variable or default survives the trip with ConstValue
            // null and leaves the parameter after it intact. ToString of the operation gives its
            // id.
            Assert.Null(back.Params["empty"].ConstValue);
            Assert.Equal("op2", back.ToString());
            Assert.Equal("x", back.Params["after"].ConstValue);
        }

        [Fact]
        public void List_constructor_makes_one_parameter_per_item()
        {
            var list = new List<MethodParam> { new MethodParam((object)1), new MethodParam("VAR") };
            var op = new ActionOperation(null, list);
            MethodParam[] ps = op.GetParams();
            Assert.Equal(2, ps.Length);
            Assert.Contains(list[0], ps);
            Assert.Contains(list[1], ps);
            // After the round trip only the first parameter has a constant. The VAR parameter's
            // null ConstValue is filtered out, leaving the single int 1.
            Assert.Equal(new[] { 1 }, RoundTrip(op).GetParams().Select(p => p.ConstValue).Where(v => v != null).Cast<int>());
        }

        [Fact]
        public void GetValue_prefers_default_then_variable_then_constant()
        {
            var env = new ConditionsCheckSource();
            env.VarTable["V"] = "from env";
            var data = new ActionData { EnvironmentVariables = env };
            var p = new MethodParam("V") { ConstValue = "const", DefaultValue = "def", UsedDefaultValue = true };

            // Precedence traced here: with UsedDefaultValue set, the default beats both others.
            // With it cleared, V from the environment table wins. With no environment at all, the
            // constant is used.
            Assert.Equal("def", data.GetValue("op", "p", p));
            p.UsedDefaultValue = false;
            Assert.Equal("from env", data.GetValue("op", "p", p));
            data.EnvironmentVariables = null;
            Assert.Equal("const", data.GetValue("op", "p", p));
        }

        [Fact]
        public void First_method_added_for_an_operation_wins()
        {
            var data = new ActionData();
            DMethod first = (c, o) => true, second = (c, o) => false;
            data.AddOperationMethod("op", first);
            data.AddOperationMethod("op", second);
            // A second AddOperationMethod for the same id leaves the first delegate in place, and
            // an id never added gives null.
            Assert.Same(first, data.GetMethod("op"));
            Assert.Null(data.GetMethod("other"));
        }
    }
}
