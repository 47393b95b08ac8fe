/*
 * Builds fixed, ordered lists of Entity Framework column definitions from a column builder, one
 * list per method for sets six through ten. Each method calls the supplied builder once per
 * column, always starting with a non-nullable identity integer, and returns the resulting column
 * models in argument order. The methods share no state and can be called in any order; each call
 * produces fresh column models from the given builder.
 */
using System;
using System.Data.Entity.Migrations;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations.Infrastructure;
using Builders=System.Data.Entity.Migrations.Builders;
using Model=System.Data.Entity.Migrations.Model;

namespace CaldeTec.Data.Migrations
{
    public sealed partial class DbModelChanges : DbMigration, IMigrationMetadata
    {
        private sealed partial class ColumnFactory
        {
            /// <summary>
            /// Returns twelve column models. Only the first is an identity column; the last two, a
            /// DateTime and an Int, are built without a nullable argument, so their nullability is
            /// left to the builder's default.
            /// </summary>
            internal bi<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel> BuildColumnsSet6(Builders.ColumnBuilder c) {
                // The decimal uses precision 18 and scale 2, so it holds up to 16 digits before
                // the point and 2 after, for example 1234567890123456.78. The order of arguments
                // is what places each model in its slot of the returned value.
                return new bi<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel>(c.Int(nullable:false,identity:true),c.Int(nullable:false),c.Int(nullable:false),c.Int(nullable:false),c.DateTime(nullable:false),c.DateTime(nullable:false),c.Decimal(nullable:false,precision:18,scale:2),c.Boolean(nullable:false),c.DateTime(nullable:false),c.Int(nullable:false),c.DateTime(),c.Int());
            }
            /// <summary>
            /// Returns twenty-five column models, the widest set in this file. It mixes ints,
            /// strings, three decimals, a boolean and datetimes, and ends with the same nullable
            /// DateTime and Int pair as set six.
            /// </summary>
            internal bj<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel> BuildColumnsSet7(Builders.ColumnBuilder c) {
                // None of the required string columns gets a maxLength, so no length limit is set
                // for them here. Adding or removing an argument also means changing the count of
                // type arguments to match.
                return new bj<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel>(c.Int(nullable:false,identity:true),c.Int(nullable:false),c.Int(nullable:false),c.Int(nullable:false),c.String(nullable:false),c.String(nullable:false),c.String(nullable:false),c.DateTime(nullable:false),c.String(nullable:false),c.String(nullable:false),c.Decimal(nullable:false,precision:18,scale:2),c.Decimal(nullable:false,precision:18,scale:2),c.Decimal(nullable:false,precision:18,scale:2),c.String(nullable:false),c.String(nullable:false),c.String(nullable:false),c.Int(nullable:false),c.String(nullable:false),c.String(nullable:false),c.String(nullable:false),c.Boolean(nullable:false),c.DateTime(nullable:false),c.Int(nullable:false),c.DateTime(),c.Int());
            }
            /// <summary>
            /// Returns twelve column models. Every column after the identity is required, and
            /// unlike the other sets it ends with a required string rather than a nullable pair.
            /// </summary>
            internal bk<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel> BuildColumnsSet8(Builders.ColumnBuilder c) {
                return new bk<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel>(c.Int(nullable:false,identity:true),c.Int(nullable:false),c.Int(nullable:false),c.Int(nullable:false),c.String(nullable:false),c.Int(nullable:false),c.Int(nullable:false),c.Boolean(nullable:false),c.DateTime(nullable:false),c.DateTime(nullable:false),c.DateTime(nullable:false),c.String(nullable:false));
            }
            /// <summary>
            /// Returns twelve column models. It is the only set in this file with an optional
            /// string, limited to 1000 characters; the required string at index 1 is capped at 200.
            /// </summary>
            internal bl<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel> BuildColumnsSet9(Builders.ColumnBuilder c) {
                return new bl<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel>(c.Int(nullable:false,identity:true),c.String(nullable:false,maxLength:200),c.String(maxLength:1000),c.String(nullable:false),c.Boolean(nullable:false),c.Int(),c.Int(),c.Int(),c.DateTime(nullable:false),c.DateTime(),c.Int(nullable:false),c.Int());
            }
            /// <summary>
            /// Returns nine column models, the fewest in this file. Two strings are capped at 50
            /// and one at 10 characters, and the set ends with alternating required and optional
            /// DateTime and Int columns.
            /// </summary>
            internal bm<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel> BuildColumnsSet10(Builders.ColumnBuilder c) {
                return new bm<Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel,Model.ColumnModel>(c.Int(nullable:false,identity:true),c.String(nullable:false,maxLength:50),c.String(nullable:false,maxLength:10),c.String(maxLength:50),c.Boolean(nullable:false),c.DateTime(nullable:false),c.DateTime(),c.Int(nullable:false),c.Int());
            }
        }
    }
}
