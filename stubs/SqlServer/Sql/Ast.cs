// Stand-in for Microsoft SQL Server (stubs/SqlServer): the syntax tree of the T-SQL subset it carries out.
using System;
using System.Collections.Generic;

namespace SqlServerStandIn.Sql
{
    #region Expressions
    public abstract class Expr { }
    public sealed class LitExpr : Expr { public object Value; public SqlType Type; }
    public sealed class DefaultExpr : Expr { }
    public sealed class ColExpr : Expr { public List<string> Parts; public string Name => Parts[Parts.Count - 1]; }
    public sealed class StarExpr : Expr { public List<string> Qualifier; }
    public sealed class VarExpr : Expr { public string Name; }
    public sealed class SysVarExpr : Expr { public string Name; }
    public sealed class UnaryExpr : Expr { public string Op; public Expr E; }
    public sealed class BinExpr : Expr { public string Op; public Expr L, R; }
    public sealed class FuncExpr : Expr
    {
        public List<string> Name; public List<Expr> Args = new List<Expr>(); public bool Distinct; public bool Star; public OverClause Over;
        public string Fn => Name[Name.Count - 1].ToUpperInvariant();
    }
    public sealed class OverClause { public List<Expr> PartitionBy = new List<Expr>(); public List<OrderItem> OrderBy = new List<OrderItem>(); }
    public sealed class CastExpr : Expr { public Expr E; public SqlType To; public Expr Style; public bool Try; }
    public sealed class CaseExpr : Expr { public Expr Operand; public List<(Expr When, Expr Then)> Whens = new List<(Expr, Expr)>(); public Expr Else; }
    public sealed class BetweenExpr : Expr { public Expr E, Lo, Hi; public bool Not; }
    public sealed class InExpr : Expr { public Expr E; public List<Expr> List; public Query Sub; public bool Not; }
    public sealed class LikeExpr : Expr { public Expr E, Pattern, Escape; public bool Not; }
    public sealed class IsNullExpr : Expr { public Expr E; public bool Not; }
    public sealed class ExistsExpr : Expr { public Query Sub; }
    public sealed class SubqueryExpr : Expr { public Query Sub; }
    public sealed class CollateExpr : Expr { public Expr E; public string Collation; }
    public sealed class OrderItem { public Expr E; public bool Desc; }
    #endregion

    #region Queries
    public sealed class Query
    {
        public List<(string Name, List<string> Cols, Query Q)> With;
        public List<SelectCore> Cores = new List<SelectCore>();
        public List<string> SetOps = new List<string>();
        public List<OrderItem> OrderBy;
        public Expr Offset, Fetch;
        public bool ForXmlPath;
    }
    public sealed class SelectCore
    {
        public bool Distinct; public Expr Top; public bool TopPercent;
        public List<SelectItem> Items = new List<SelectItem>();
        public List<string> Into;
        public TableSource From; public Expr Where; public List<Expr> GroupBy; public Expr Having;
    }
    public sealed class SelectItem { public Expr E; public string Alias; public string AssignVar; public string AssignOp; }
    public abstract class TableSource { public string Alias; }
    public sealed class NamedSource : TableSource { public List<string> Name; public List<Expr> FuncArgs; public string Table => Name[Name.Count - 1]; }
    public sealed class DerivedSource : TableSource { public Query Q; public List<string> ColAliases; }
    public sealed class ValuesSource : TableSource { public List<List<Expr>> Rows; public List<string> ColAliases; }
    public sealed class JoinSource : TableSource { public TableSource L, R; public string Kind; public Expr On; }
    #endregion

    #region Statements
    public abstract class Stmt { public int Line; }
    public sealed class SelectStmt : Stmt { public Query Q; }
    public sealed class OutputClause { public List<SelectItem> Items; public List<string> IntoTable; public List<string> IntoCols; }
    public sealed class InsertStmt : Stmt
    {
        public List<string> Table; public List<string> Cols; public List<List<Expr>> Rows; public Query Src; public bool DefaultValues;
        public OutputClause Output; public ExecStmt ExecSrc; public Expr Top;
    }
    public sealed class UpdateStmt : Stmt
    {
        public Expr Top; public List<string> Target; public string TargetAlias;
        public List<(ColExpr Col, string Var, string Op, Expr Val)> Sets = new List<(ColExpr, string, string, Expr)>();
        public TableSource From; public Expr Where; public OutputClause Output;
    }
    public sealed class DeleteStmt : Stmt { public Expr Top; public List<string> Target; public TableSource From; public Expr Where; public OutputClause Output; }
    public sealed class DeclareStmt : Stmt { public List<(string Name, SqlType Type, Expr Init, CreateTableStmt Table)> Vars = new List<(string, SqlType, Expr, CreateTableStmt)>(); }
    public sealed class SetVarStmt : Stmt { public string Name; public string Op; public Expr Value; }
    public sealed class SetOptionStmt : Stmt { public List<string> Words = new List<string>(); }
    public sealed class IfStmt : Stmt { public Expr Cond; public Stmt Then, Else; }
    public sealed class WhileStmt : Stmt { public Expr Cond; public Stmt Body; }
    public sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }
    public sealed class TryStmt : Stmt { public BlockStmt Try, Catch; }
    public sealed class BreakStmt : Stmt { }
    public sealed class ContinueStmt : Stmt { }
    public sealed class ReturnStmt : Stmt { public Expr Value; }
    public sealed class RaiserrorStmt : Stmt { public List<Expr> Args = new List<Expr>(); public List<string> With = new List<string>(); }
    public sealed class ThrowStmt : Stmt { public Expr Num, Msg, State; }
    public sealed class PrintStmt : Stmt { public Expr E; }
    public sealed class ExecArg { public string Name; public Expr Value; public bool Output; }
    public sealed class ExecStmt : Stmt { public string RetVar; public List<string> Proc; public Expr Dynamic; public List<ExecArg> Args = new List<ExecArg>(); }
    public sealed class UseStmt : Stmt { public string Db; }
    public sealed class CreateDatabaseStmt : Stmt { public string Name; }
    public sealed class DropDatabaseStmt : Stmt { public List<string> Names = new List<string>(); public bool IfExists; }
    public sealed class TranStmt : Stmt { public string Kind; public string Name; }
    public sealed class ColumnDef
    {
        public string Name; public SqlType Type; public bool? Nullable; public bool Identity; public long Seed = 1, Incr = 1;
        public string DefaultName; public string DefaultSql; public string Collation; public string ComputedSql; public bool RowGuid;
    }
    public sealed class ConstraintDef
    {
        public string Name; public string Kind; public List<string> Cols = new List<string>(); public List<string> RefTable; public List<string> RefCols;
        public string OnDelete, OnUpdate; public string CheckSql; public string DefaultSql; public string DefaultFor;
    }
    public sealed class CreateTableStmt : Stmt { public List<string> Name; public List<ColumnDef> Cols = new List<ColumnDef>(); public List<ConstraintDef> Constraints = new List<ConstraintDef>(); }
    public sealed class AlterTableStmt : Stmt
    {
        public List<string> Table; public string Action; public List<ColumnDef> Cols = new List<ColumnDef>(); public List<ConstraintDef> Cons = new List<ConstraintDef>();
        public List<string> Names = new List<string>(); public bool NoCheck; public bool IfExists;
    }
    public sealed class DropStmt : Stmt { public string What; public List<List<string>> Names = new List<List<string>>(); public bool IfExists; public List<List<string>> OnTables = new List<List<string>>(); }
    public sealed class CreateIndexStmt : Stmt { public string Name; public bool Unique; public List<string> Table; public List<OrderItem> Cols = new List<OrderItem>(); public string WhereSql; }
    public sealed class CreateViewStmt : Stmt { public List<string> Name; public string QueryText; public List<string> Cols; public bool OrAlter; public bool Alter; }
    public sealed class CreateProcStmt : Stmt { public List<string> Name; public string ParamsText; public string BodyText; public bool OrAlter; public bool Alter; }
    public sealed class CreateFuncStmt : Stmt { public List<string> Name; public string ParamsText; public string ReturnsText; public string BodyText; public bool OrAlter; public bool Alter; }
    public sealed class TruncateStmt : Stmt { public List<string> Table; }
    public sealed class BackupStmt : Stmt { public string Db; public Expr Disk; }
    public sealed class RestoreStmt : Stmt { public string Db; public Expr Disk; public bool Replace; }
    public sealed class NoopStmt : Stmt { public string What; }
    public sealed class DbccStmt : Stmt { public string Command; public List<Expr> Args = new List<Expr>(); }
    #endregion

    /// <summary>A T-SQL data type: base name in lower case, length (-1 = max), precision, scale.</summary>
    public sealed class SqlType
    {
        public string Name; public int Length; public int Precision; public int Scale;

        public SqlType(string name, int length = 0, int precision = 0, int scale = 0) { Name = name.ToLowerInvariant(); Length = length; Precision = precision; Scale = scale; }

        public static readonly SqlType Int = new SqlType("int"), BigInt = new SqlType("bigint"), Bit = new SqlType("bit"), Float = new SqlType("float"),
            DateTime = new SqlType("datetime"), DateTime2 = new SqlType("datetime2", 0, 0, 7), Date = new SqlType("date"), Guid = new SqlType("uniqueidentifier"),
            NVarCharMax = new SqlType("nvarchar", -1), VarCharMax = new SqlType("varchar", -1), VarBinaryMax = new SqlType("varbinary", -1),
            Money = new SqlType("money"), SysName = new SqlType("nvarchar", 128), Numeric38 = new SqlType("numeric", 0, 38, 0);

        public bool IsInteger => Name == "int" || Name == "bigint" || Name == "smallint" || Name == "tinyint";
        public bool IsExact => IsInteger || Name == "bit" || Name == "decimal" || Name == "numeric" || Name == "money" || Name == "smallmoney";
        public bool IsDecimal => Name == "decimal" || Name == "numeric";
        public bool IsNumeric => IsExact || Name == "float" || Name == "real";
        public bool IsString => Name == "varchar" || Name == "nvarchar" || Name == "char" || Name == "nchar" || Name == "text" || Name == "ntext" || Name == "xml" || Name == "sysname";
        public bool IsUnicode => Name == "nvarchar" || Name == "nchar" || Name == "ntext" || Name == "xml" || Name == "sysname";
        public bool IsDate => Name == "datetime" || Name == "datetime2" || Name == "smalldatetime" || Name == "date" || Name == "datetimeoffset";
        public bool IsTime => Name == "time";
        public bool IsBinary => Name == "binary" || Name == "varbinary" || Name == "image" || Name == "timestamp" || Name == "rowversion";
        public bool IsGuid => Name == "uniqueidentifier";

        /// <summary>Precedence of SQL Server's implicit conversions (higher wins).</summary>
        public int Precedence
        {
            get
            {
                // xml and sql_variant fall to the default 0 here, below binary, while SQL Server
                // ranks both above datetimeoffset.
                switch (Name)
                {
                    case "datetimeoffset": return 30; case "datetime2": return 29; case "datetime": return 28; case "smalldatetime": return 27;
                    case "date": return 26; case "time": return 25; case "float": return 24; case "real": return 23; case "decimal": case "numeric": return 22;
                    case "money": return 21; case "smallmoney": return 20; case "bigint": return 19; case "int": return 18; case "smallint": return 17;
                    case "tinyint": return 16; case "bit": return 15; case "ntext": return 14; case "text": return 13; case "image": return 12;
                    case "timestamp": case "rowversion": return 11; case "uniqueidentifier": return 10; case "nvarchar": case "sysname": return 9; case "nchar": return 8;
                    case "varchar": return 7; case "char": return 6; case "varbinary": return 5; case "binary": return 4; default: return 0;
                }
            }
        }

        public override string ToString()
        {
            if (Name == "decimal" || Name == "numeric") return $"{Name}({Precision},{Scale})";
            if (Name == "datetime2" || Name == "time" || Name == "datetimeoffset") return $"{Name}({Scale})";
            if (Name == "varchar" || Name == "nvarchar" || Name == "char" || Name == "nchar" || Name == "varbinary" || Name == "binary")
                return Length == -1 ? $"{Name}(max)" : Length > 0 ? $"{Name}({Length})" : Name;
            return Name;
        }

        /// <summary>
        /// A character or binary type written without a length always gets length 1 here, as SQL
        /// Server does in declarations, but unlike its CAST and CONVERT, which default to 30.
        /// </summary>
        public static SqlType Parse(string name, List<string> args)
        {
            name = name.ToLowerInvariant();
            switch (name)
            {
                case "integer": name = "int"; break;
                case "rowversion": name = "timestamp"; break;
                case "sysname": return new SqlType("nvarchar", 128);
                case "double": name = "float"; break;
                case "character": name = "char"; break;
                case "dec": name = "decimal"; break;
            }
            var t = new SqlType(name);
            if (t.IsDecimal)
            {
                t.Precision = args != null && args.Count > 0 ? int.Parse(args[0]) : 18;
                t.Scale = args != null && args.Count > 1 ? int.Parse(args[1]) : 0;
            }
            else if (name == "datetime2" || name == "time" || name == "datetimeoffset") t.Scale = args != null && args.Count > 0 ? int.Parse(args[0]) : 7;
            else if (name == "float") { t.Precision = args != null && args.Count > 0 ? int.Parse(args[0]) : 53; if (t.Precision <= 24) t.Name = "real"; }
            else if (name == "varchar" || name == "nvarchar" || name == "char" || name == "nchar" || name == "varbinary" || name == "binary")
                t.Length = args == null || args.Count == 0 ? (name.StartsWith("var") || name.StartsWith("nvar") ? 1 : 1) : args[0].Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(args[0]);
            return t;
        }

        static readonly HashSet<string> Known = new HashSet<string> { "int", "bigint", "smallint", "tinyint", "bit", "decimal", "numeric", "money", "smallmoney", "float", "real",
            "datetime", "datetime2", "smalldatetime", "date", "time", "datetimeoffset", "char", "varchar", "nchar", "nvarchar", "text", "ntext", "xml",
            "binary", "varbinary", "image", "timestamp", "uniqueidentifier", "sql_variant", "hierarchyid", "geography", "geometry" };
        public bool IsKnown => Known.Contains(Name);
    }
}
