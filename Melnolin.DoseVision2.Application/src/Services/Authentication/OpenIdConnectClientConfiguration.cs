/*
 * Holds the settings an OpenID Connect client needs as init-only record properties, which are set
 * only during initialization and never validated here.
 */
using System;
using System.Collections.Generic;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed record OpenIdConnectClientConfiguration
    {
        public string ClientId { get; init; }

        public Uri Authority { get; init; }

        public string MetadataAddress { get; init; }

        public IReadOnlyCollection<string> Scopes { get; init; }
    }
}
