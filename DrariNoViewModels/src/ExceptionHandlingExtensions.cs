/*
 * Forwards exceptions to the diagnostic service, which is resolved lazily from the Ioc container.
 * The view-model overload tags both the property bag and the exception's Data with the view
 * model's type.
 */
using System;
using System.Collections.Generic;
using CommunityToolkit.Mvvm.DependencyInjection;
using DrariNo.Services.Data;

namespace DrariNo.ViewModels
{
    public static class ExceptionHandlingExtensions
    {
        private static IDiagnosticService _diagnosticService;

        private static IDiagnosticService DiagnosticService
        {
            get
            {
                _diagnosticService ??= Ioc.Default.GetService<IDiagnosticService>();

                return _diagnosticService;
            }
        }

        public static void TrackError(this Exception exception, Dictionary<string, string> properties = null)
        {
            // Does nothing when no diagnostic service is registered.
            DiagnosticService?.TrackError(exception, properties);
        }

        public static void TrackError(this ViewModelBase viewModel, Exception exception, Dictionary<string, string> properties = null)
        {
            properties ??= new Dictionary<string, string>();
            // The caller's dictionary is mutated. Add throws if it already holds a ViewModel key.
            properties.Add("ViewModel", viewModel.GetType().ToString());
            // This also throws if the same exception was already tracked through this overload,
            // because Data would already contain the key.
            exception.Data.Add("ViewModel", viewModel.GetType());
            DiagnosticService?.TrackError(exception, properties);
        }
    }
}
