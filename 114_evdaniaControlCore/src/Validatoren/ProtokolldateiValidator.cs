/*
 * Checks a log-file setting: an empty path or an existing directory passes, and the length must
 * not be negative; each failure carries the checked object as custom state.
 */
using FluentValidation;
using evdania.Control.Core.Model;
using System.IO;

namespace evdania.Control.Core.Validatoren
{
    class ProtokolldateiValidator : AbstractValidator<Protokolldatei>
    {
        public ProtokolldateiValidator()
        {
            this.RuleFor(p => p.Protokollpfad).Must(dir => string.IsNullOrEmpty(dir) || Directory.Exists(dir)).WithMessage(p => string.Format(Properties.Resources.ErrorProtokollpfad, p.Protokollpfad)).WithState(b => b);

            // Zero passes; only negative lengths fail.
            this.RuleFor(p => p.LaengeProtokolldatei).GreaterThanOrEqualTo(0).WithMessage(p => string.Format(Properties.Resources.ErrorProtokolllaenge, p.LaengeProtokolldatei)).WithState(b => b);
        }
    }
}
