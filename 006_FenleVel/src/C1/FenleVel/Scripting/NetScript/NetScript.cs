/*
 * Four singleton expression classes give scripts a context for table cells, table vectors, vector
 * groups and user cell groups. Each nests an abstract ScriptObject that returns the table owning
 * doc as its render object and exposes aggregates and a data binding with its fields and row
 * number. Getters that read data first set a bit in Flags, so Flags records what an expression
 * touched even if the getter then throws. RenderFragment always sets Print and throws
 * ExpressionException. The four classes differ mainly in which document method supplies
 * DataBinding.
 */
using System;
using System.ComponentModel;
using C1.FenleVel;
using C1.FenleVel.Scripting;

namespace C1.FenleVel.Scripting.NetScript
{
    ///<exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TableCellExpression : DocObjectExpression<TableCell>
    {
        /// <summary>
        /// The single shared instance handed out by Instance; the private constructor keeps other
        /// code from making more.
        /// </summary>
        static TableCellExpression _row = new TableCellExpression();
        private TableCellExpression()
        {
        }

        ///<exclude/>
        public abstract new class ScriptObject : DocObjectExpression<TableCell>.ScriptObject
        {
            ///<exclude/>
            protected override RenderObject RenderObject
            {
                get
                {
                    // No access flag is set here, unlike the other getters; the owning table is
                    // returned as the render object.
                    return this.doc.Table; 
                }
            }

            ///<exclude/>
            protected override RenderFragment RenderFragment
            {
                get 
                { 
                    // Print is set before the throw, so the attempted access stays recorded in
                    // Flags after ExpressionException propagates.
                    Flags |= AccessFlags.Print;
                    throw new TagParserBase.ExpressionException(); 
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.AggregateCollection Aggregates
            {
                get
                {
                    // Aggregates come from the document's data schema, not from the cell, so every
                    // cell sees the same collection.
                    Flags |= AccessFlags.Aggregates;
                    return Document.DataSchema.Aggregates;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.C1DataBinding DataBinding
            {
                get
                {
                    Flags |= AccessFlags.DataBinding;
                    // GetActiveDataBinding is reached through the IScriptContext interface here,
                    // while the other classes call it on doc directly.
                    var db = ((IScriptContext)this.doc).GetActiveDataBinding();
                    // With no active binding the caller gets TagParseException instead of a null;
                    // the DataBinding flag is already set by then.
                    if (db == null)
                        throw new TagParserBase.TagParseException();
                    return db;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.FieldCollection Fields
            {
                get
                {
                    // Going through DataBinding means Fields sets the same flag and throws the
                    // same exception when no binding is active.
                    return DataBinding.Fields;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.C1DataBinding RowDataBinding
            {
                get
                {
                    Flags |= AccessFlags.DataBinding;
                    // Uses the current row binding instead of the active one, with the same flag
                    // and the same exception on null as DataBinding.
                    var db = this.doc.GetCurrentRowDataBinding();
                    if (db == null)
                        throw new TagParserBase.TagParseException();
                    return db;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.FieldCollection RowFields
            {
                get
                {
                    // Row fields inherit RowDataBinding's flag and exception when there is no
                    // current row binding.
                    return RowDataBinding.Fields;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.C1DataBinding ColDataBinding
            {
                get
                {
                    Flags |= AccessFlags.DataBinding;
                    // Column counterpart of RowDataBinding: same flag, same TagParseException when
                    // there is no current column binding.
                    var db = this.doc.GetCurrentColDataBinding();
                    if (db == null)
                        throw new TagParserBase.TagParseException();
                    return db;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.FieldCollection ColFields
            {
                get
                {
                    return ColDataBinding.Fields;
                }
            }

            ///<exclude/>
            protected int RowNumber()
            {
                // Read from the active binding, so RowNumber sets the DataBinding flag and throws
                // when no binding is active.
                return DataBinding.RowNumber;
            }
        }

        ///<exclude/>
        protected override Type GetScriptObjectType()
        {
            // Gives the base class the nested ScriptObject declared here, which hides the base
            // ScriptObject through new.
            return typeof(ScriptObject);
        }

        ///<exclude/>
        internal static TableCellExpression Instance
        {
            get
            {
                // Always the same object created when the type was initialized.
                return _row;
            }
        }
    }
    ///<exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TableVectorExpression : DocObjectExpression<TableVector>
    {
        /// <summary>
        /// Same singleton pattern as TableCellExpression, for table vectors.
        /// </summary>
        static TableVectorExpression _row = new TableVectorExpression();
        private TableVectorExpression()
        {
        }

        ///<exclude/>
        public abstract new class ScriptObject : DocObjectExpression<TableVector>.ScriptObject
        {
            ///<exclude/>
            protected override RenderObject RenderObject
            {
                get
                {
                    // Like cells, vectors report their owning table as the render object.
                    return this.doc.Table;
                }
            }

            ///<exclude/>
            protected override RenderFragment RenderFragment
            {
                get 
                { 
                    Flags |= AccessFlags.Print;
                    // Print is recorded before ExpressionException, as in the cell class.
                    throw new TagParserBase.ExpressionException(); 
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.AggregateCollection Aggregates
            {
                get
                {
                    Flags |= AccessFlags.Aggregates;
                    return Document.DataSchema.Aggregates;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.C1DataBinding DataBinding
            {
                get
                {
                    Flags |= AccessFlags.DataBinding;
                    // Vectors use the active binding directly; they expose no separate row or
                    // column bindings.
                    var db = this.doc.GetActiveDataBinding();
                    if (db == null)
                        throw new TagParserBase.TagParseException();
                    return db;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.FieldCollection Fields
            {
                get
                {
                    return DataBinding.Fields;
                }
            }

            ///<exclude/>
            protected int RowNumber()
            {
                // Fails with TagParseException through DataBinding when no binding is active.
                return DataBinding.RowNumber;
            }
        }

        ///<exclude/>
        protected override Type GetScriptObjectType()
        {
            return typeof(ScriptObject);
        }

        ///<exclude/>
        internal static TableVectorExpression Instance
        {
            get
            {
                return _row;
            }
        }
    }
    ///<exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class TableVectorGroupExpression : DocObjectExpression<TableVectorGroup>
    {
        /// <summary>
        /// Singleton for vector groups, following the same pattern.
        /// </summary>
        static TableVectorGroupExpression _row = new TableVectorGroupExpression();
        private TableVectorGroupExpression()
        {
        }

        ///<exclude/>
        public abstract new class ScriptObject : DocObjectExpression<TableVectorGroup>.ScriptObject
        {
            ///<exclude/>
            protected override RenderObject RenderObject
            {
                get
                {
                    return this.doc.Table;
                }
            }

            ///<exclude/>
            protected override RenderFragment RenderFragment
            {
                get 
                { 
                    // Print is recorded before ExpressionException, as in the other classes.
                    Flags |= AccessFlags.Print;
                    throw new TagParserBase.ExpressionException(); 
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.AggregateCollection Aggregates
            {
                get
                {
                    Flags |= AccessFlags.Aggregates;
                    return Document.DataSchema.Aggregates;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.C1DataBinding DataBinding
            {
                get
                {
                    Flags |= AccessFlags.DataBinding;
                    // A group's DataBinding is the current column binding, so Fields and RowNumber
                    // here read column data rather than the active binding.
                    var db = this.doc.GetCurrentColDataBinding();
                    if (db == null)
                        throw new TagParserBase.TagParseException();
                    return db;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.FieldCollection Fields
            {
                get
                {
                    return DataBinding.Fields;
                }
            }

            ///<exclude/>
            protected int RowNumber()
            {
                // Row number of the current column binding, not of the active one.
                return DataBinding.RowNumber;
            }
        }

        ///<exclude/>
        protected override Type GetScriptObjectType()
        {
            return typeof(ScriptObject);
        }

        ///<exclude/>
        internal static TableVectorGroupExpression Instance
        {
            get
            {
                return _row;
            }
        }
    }
    ///<exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class UserCellGroupExpression : DocObjectExpression<UserCellGroup>
    {
        /// <summary>
        /// Singleton for user cell groups, following the same pattern.
        /// </summary>
        static UserCellGroupExpression _row = new UserCellGroupExpression();
        private UserCellGroupExpression()
        {
        }

        ///<exclude/>
        public abstract new class ScriptObject : DocObjectExpression<UserCellGroup>.ScriptObject
        {
            ///<exclude/>
            protected override RenderObject RenderObject
            {
                get
                {
                    return this.doc.Table;
                }
            }

            ///<exclude/>
            protected override RenderFragment RenderFragment
            {
                get 
                { 
                    Flags |= AccessFlags.Print;
                    // Print is recorded before ExpressionException, as in the other classes.
                    throw new TagParserBase.ExpressionException(); 
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.AggregateCollection Aggregates
            {
                get
                {
                    Flags |= AccessFlags.Aggregates;
                    return Document.DataSchema.Aggregates;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.C1DataBinding DataBinding
            {
                get
                {
                    Flags |= AccessFlags.DataBinding;
                    // User cell groups take their binding from GetCurrentColsDataBinding; Fields
                    // and RowNumber follow it and throw with it.
                    var db = this.doc.GetCurrentColsDataBinding();
                    if (db == null)
                        throw new TagParserBase.TagParseException();
                    return db;
                }
            }

            ///<exclude/>
            protected C1.FenleVel.DataBinding.FieldCollection Fields
            {
                get
                {
                    return DataBinding.Fields;
                }
            }

            ///<exclude/>
            protected int RowNumber()
            {
                // Throws TagParseException through DataBinding when GetCurrentColsDataBinding
                // returns null.
                return DataBinding.RowNumber;
            }
        }

        ///<exclude/>
        protected override Type GetScriptObjectType()
        {
            return typeof(ScriptObject);
        }

        ///<exclude/>
        internal static UserCellGroupExpression Instance
        {
            get
            {
                return _row;
            }
        }
    }
}
