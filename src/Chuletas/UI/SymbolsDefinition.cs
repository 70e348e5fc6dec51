/*
 * Holds the built-in symbol catalogue as a two-level dictionary. Each outer key is a localized
 * group heading, and each inner dictionary maps a symbol's character to its localized display
 * name.
 */
using System.Collections.Generic;
using MultiLang;

namespace Chuletas.UI {
    class SymbolsDefinition: Dictionary<string, Dictionary<string, string>> {
        /// <summary>
        /// The constructor is private, so Load is the only way to create an instance.
        /// </summary>
        private SymbolsDefinition() { }

        /// <summary>
        /// Recounted on every access by summing the inner dictionaries: the groups listed in Load
        /// hold 34, 27, 6, 13 and 9 entries, giving 89. SymbolGallery uses the total to size its
        /// symbol list.
        /// </summary>
        public int TotalSymbols {
            get {
                int total = 0;
                foreach(var group in this) {
                    total += group.Value.Count;
                }
                return total;
            }
        }

        /// <summary>
        /// Builds a new catalogue on every call, with the headings and names localized at that
        /// moment. The initializer calls Add, so a symbol repeated within a group, or two headings
        /// that localize to the same text, throws ArgumentException here.
        /// </summary>
        public static SymbolsDefinition Load() {
            // Symbols are the inner keys and must be unique within their group; the display names
            // become the image-list keys in SymbolGallery.
            return new SymbolsDefinition {
                { ml.ml_string(682, "Letras griegas"), new Dictionary<string, string> {
                    { "α", ml.ml_string(681, "Alfa") },
                    { "β", ml.ml_string(680, "Beta") },
                    { "Γ", ml.ml_string(679, "Gamma mayúscula") },
                    { "γ", ml.ml_string(678, "Gamma") },
                    { "Δ", ml.ml_string(677, "Delta mayúscula") },
                    { "δ", ml.ml_string(676, "Delta") },
                    { "ε", ml.ml_string(675, "Épsilon") },
                    { "ζ", ml.ml_string(674, "Dseta") },
                    { "η", ml.ml_string(673, "Eta") },
                    { "Θ", ml.ml_string(672, "Theta mayúscula") },
                    { "θ", ml.ml_string(671, "Theta") },
                    { "ι", ml.ml_string(670, "Iota") },
                    { "κ", ml.ml_string(669, "Kappa") },
                    { "Λ", ml.ml_string(668, "Lambda mayúscula") },
                    { "λ", ml.ml_string(667, "Lambda") },
                    { "μ", ml.ml_string(666, "My") },
                    { "ν", ml.ml_string(665, "Ny") },
                    { "Ξ", ml.ml_string(664, "Xi mayúscula") },
                    { "ξ", "Xi" },
                    { "ο", ml.ml_string(663, "Ómicron") },
                    { "Π", ml.ml_string(662, "Pi mayúscula") },
                    { "π", ml.ml_string(660, "Pi") },
                    { "ρ", ml.ml_string(659, "Ro") },
                    { "Σ", ml.ml_string(661, "Sigma mayúscula") },
                    { "σ", ml.ml_string(658, "Sigma") },
                    { "τ", ml.ml_string(657, "Tau") },
                    { "υ", ml.ml_string(656, "Ípsilon") },
                    { "Φ", ml.ml_string(655, "Fi mayúscula") },
                    { "φ", ml.ml_string(650, "Fi") },
                    { "χ", ml.ml_string(649, "Ji") },
                    { "Ψ", ml.ml_string(654, "Psi mayúscula") },
                    { "ψ", ml.ml_string(651, "Psi") },
                    { "Ω", ml.ml_string(653, "Omega mayúscula") },
                    { "ω", ml.ml_string(652, "Omega") },
                }},
                { ml.ml_string(741, "Símbolos matemáticos"), new Dictionary<string, string> {
                    { "¹", ml.ml_string(740, "Elevado a uno") },
                    { "²", ml.ml_string(739, "Elevado al cuadrado") },
                    { "³", ml.ml_string(738, "Elevado al cubo") },
                    { "ⁿ", ml.ml_string(737, "Elevado a n") },
                    { "‰", ml.ml_string(736, "Tanto por mil") },
                    { "∂", ml.ml_string(735, "Derivada") },
                    { "∫", ml.ml_string(734, "Integral") },
                    { "∆", ml.ml_string(733, "Incremento") },
                    { "∑", ml.ml_string(732, "Sumatorio") },
                    { "∏", ml.ml_string(731, "Productorio") },
                    { "√", ml.ml_string(730, "Raíz") },
                    { "∞", ml.ml_string(729, "Infinito") },
                    { "∩", ml.ml_string(728, "Intersección") },
                    { "⅞", ml.ml_string(727, "Siete octavos") },
                    { "≈", ml.ml_string(726, "Aproximado") },
                    { "≠", ml.ml_string(725, "Distinto") },
                    { "≤", ml.ml_string(724, "Menor o igual") },
                    { "≥", ml.ml_string(723, "Mayor o igual") },
                    { "÷", ml.ml_string(722, "División") },
                    { "½", ml.ml_string(721, "Un medio") },
                    { "⅓", ml.ml_string(720, "Un tercio") },
                    { "⅔", ml.ml_string(719, "Dos tercios") },
                    { "¼", ml.ml_string(718, "Un cuarto") },
                    { "¾", ml.ml_string(717, "Tres cuartos") },
                    { "⅛", ml.ml_string(716, "Un octavo") },
                    { "⅜", ml.ml_string(715, "Tres octavos") },
                    { "⅝", ml.ml_string(714, "Cinco octavos") },
                }},
                { ml.ml_string(713, "Flechas y vectores"), new Dictionary<string, string> {
                    { "←", ml.ml_string(712, "Izquierda") },
                    { "↑", ml.ml_string(711, "Arriba") },
                    { "→", ml.ml_string(710, "Derecha") },
                    { "↓", ml.ml_string(709, "Abajo") },
                    { "↔", ml.ml_string(708, "Izquierda y derecha") },
                    { "↕", ml.ml_string(707, "Arriba y abajo") },
                }},
                { ml.ml_string(706, "Varios"), new Dictionary<string, string> {
                    { "•", ml.ml_string(705, "Viñeta") },
                    { "♪", ml.ml_string(704, "Corchea") },
                    { "♫", ml.ml_string(703, "Corcheas ligadas") },
                    { "♀", ml.ml_string(702, "Mujer") },
                    { "♂", ml.ml_string(701, "Hombre") },
                    { "♠", ml.ml_string(700, "Pica") },
                    { "♣", ml.ml_string(699, "Trébol") },
                    { "♥", ml.ml_string(698, "Corazón") },
                    { "♦", ml.ml_string(697, "Diamante") },
                    { "©", ml.ml_string(696, "Copyright") },
                    { "®", ml.ml_string(695, "Marca registrada") },
                    { "™", ml.ml_string(694, "Trademark") },
                    { "¬", ml.ml_string(693, "Negación") },
                }},
                { ml.ml_string(692, "Divisas"), new Dictionary<string, string> {
                    { "€", ml.ml_string(691, "Euro") },
                    { "$", ml.ml_string(690, "Dólar") },
                    { "£", ml.ml_string(689, "Libra") },
                    { "¢", ml.ml_string(688, "Céntimo") },
                    { "¥", ml.ml_string(687, "Yuan / Yen") },
                    { "¤", ml.ml_string(686, "Genérico") },
                    { "₧", ml.ml_string(685, "Peseta") },
                    { "₨", ml.ml_string(684, "Rupia") },
                    { "￦", ml.ml_string(683, "Won") },
                }}
            };
        }
    }
}
