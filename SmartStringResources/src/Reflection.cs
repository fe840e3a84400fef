/*
 * Gets the name of the member a lambda refers to, reading it from the lambda's body.
 */
namespace SmartStringResources {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq.Expressions;

	[SuppressMessage( "Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Reflection", Justification = "Filename is fine." )]
	internal static class Reflection {
		[SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "FP" )]
		public static string GetMemberName<TResult>( Expression<Func<TResult>> action ) {
			return GetMemberName( ( LambdaExpression )action );
		}

		/// <summary>
		/// A property or field access body gives its member name, and a method-call body gives the
		/// method name, e.g. () =&gt; Foo() yields "Foo". Any other body throws ArgumentException.
		/// </summary>
		private static string GetMemberName( LambdaExpression action ) {
			if( action == null )
				throw new ArgumentNullException( nameof(action) );

			var me = action.Body as MemberExpression;
			if( me != null )
				return me.Member.Name;

			var mce = action.Body as MethodCallExpression;
			if( mce == null )
				throw new ArgumentException( "Expression must be a property accessor or method call" );

			return mce.Method.Name;
		}
	}
}
