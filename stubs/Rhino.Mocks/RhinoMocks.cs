// Replacement of the Rhino.Mocks members the library's tests call: GenerateStub, Expect, Return,
// Throw and IgnoreArguments. Stubs are Castle.Core proxies; an expected call answers with its
// value or exception, a property keeps what was set, anything else gives the default value.
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;

namespace Rhino.Mocks
{
    public static class MockRepository
    {
        private static readonly ProxyGenerator Generator = new ProxyGenerator();

        public static T GenerateStub<T>(params object[] argumentsForConstructor) where T : class
        {
            var interceptor = new StubInterceptor();
            return typeof(T).IsInterface
                       ? (T) Generator.CreateInterfaceProxyWithoutTarget(typeof(T), interceptor)
                       : (T) Generator.CreateClassProxy(typeof(T), argumentsForConstructor, interceptor);
        }

        internal static StubInterceptor InterceptorOf(object stub)
        {
            var accessor = stub as IProxyTargetAccessor;
            var interceptor = accessor == null ? null : accessor.GetInterceptors().OfType<StubInterceptor>().FirstOrDefault();
            if (interceptor == null) throw new InvalidOperationException("The object is not a stub made by MockRepository.");
            return interceptor;
        }
    }

    /// <summary>
    /// Only Return, Throw and IgnoreArguments exist here; the library's interface also offers
    /// Repeat and WhenCalled, among others.
    /// </summary>
    public interface IMethodOptions<T>
    {
        IMethodOptions<T> Return(T objToReturn);

        IMethodOptions<T> Throw(Exception exception);

        IMethodOptions<T> IgnoreArguments();
    }

    public static class RhinoMocksExtensions
    {
        /// <summary>
        /// Records the call the action makes on the stub; the options say how it answers.
        /// </summary>
        public static IMethodOptions<R> Expect<T, R>(this T mock, Func<T, R> action) where T : class
        {
            var interceptor = MockRepository.InterceptorOf(mock);
            var expectation = interceptor.Record(() => action(mock));
            return new MethodOptions<R>(expectation);
        }
    }

    internal sealed class Expectation
    {
        public System.Reflection.MethodInfo Method;
        public object[] Arguments;
        public bool IgnoreArguments;
        public object ReturnValue;
        public Exception Exception;

        public bool Matches(IInvocation invocation)
        {
            return invocation.Method == Method &&
                   (IgnoreArguments || Arguments.SequenceEqual(invocation.Arguments));
        }
    }

    internal sealed class MethodOptions<T> : IMethodOptions<T>
    {
        private readonly Expectation _expectation;

        public MethodOptions(Expectation expectation)
        {
            _expectation = expectation;
        }

        public IMethodOptions<T> Return(T objToReturn)
        {
            _expectation.ReturnValue = objToReturn;
            return this;
        }

        public IMethodOptions<T> Throw(Exception exception)
        {
            _expectation.Exception = exception;
            return this;
        }

        public IMethodOptions<T> IgnoreArguments()
        {
            _expectation.IgnoreArguments = true;
            return this;
        }
    }

    internal sealed class StubInterceptor : IInterceptor
    {
        private readonly List<Expectation> _expectations = new List<Expectation>();
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();
        private Expectation _recording;

        public Expectation Record(Action call)
        {
            _recording = new Expectation();
            try
            {
                call();
            }
            finally
            {
                _expectations.Add(_recording);
            }
            var result = _recording;
            _recording = null;
            return result;
        }

        public void Intercept(IInvocation invocation)
        {
            var method = invocation.Method;
            if (_recording != null && _recording.Method == null)
            {
                _recording.Method = method;
                _recording.Arguments = (object[]) invocation.Arguments.Clone();
                invocation.ReturnValue = Default(method.ReturnType);
                return;
            }
            var expectation = _expectations.FirstOrDefault(x => x.Matches(invocation));
            if (expectation != null)
            {
                if (expectation.Exception != null) throw expectation.Exception;
                invocation.ReturnValue = expectation.ReturnValue;
                return;
            }
            if (method.IsSpecialName && method.Name.StartsWith("set_"))
            {
                _properties[method.Name.Substring(4)] = invocation.Arguments[0];
                return;
            }
            object value;
            if (method.IsSpecialName && method.Name.StartsWith("get_") && _properties.TryGetValue(method.Name.Substring(4), out value))
            {
                invocation.ReturnValue = value;
                return;
            }
            if (!method.IsAbstract)
            {
                invocation.Proceed();
                return;
            }
            invocation.ReturnValue = Default(method.ReturnType);
        }

        private static object Default(Type type)
        {
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }
}
