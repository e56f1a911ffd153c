// Stand-in for BootstrapBlazor's on-screen keyboard: runs KioskBoard (loaded by the host page) on every field with
// the given class, now and whenever such a field appears. The keys come from KioskBoard's Spanish layout; the
// physical keyboard keeps working, each on-screen key is reported as input, and the on-screen Enter key presses Enter
// on the field.
let opciones = {};
let campoActivo = null;
let observador = null;

function enlazar(clase) {
    document.querySelectorAll('.' + clase + ':not([data-teclado])').forEach(campo => {
        campo.dataset.teclado = '1';
        campo.addEventListener('focus', () => campoActivo = campo);
        // KioskBoard reports its keys with a change event; the program's fields listen to input.
        campo.addEventListener('change', e => { if (!e.isTrusted) campo.dispatchEvent(new Event('input', { bubbles: true })); });
        KioskBoard.run(campo, opciones);
    });
}

export function iniciar(clase, valores) {
    opciones = Object.assign({
        keysJsonUrl: 'lib/kioskboard/dist/kioskboard-keys-spanish.json', language: 'es', allowRealKeyboard: true, allowMobileKeyboard: true, keysEnterCanClose: true,
        keysEnterCallback: () => campoActivo?.dispatchEvent(new KeyboardEvent('keypress', { key: 'Enter', code: 'Enter', bubbles: true })),
    },
        Object.fromEntries(Object.entries(valores).filter(([, v]) => v != null)));
    enlazar(clase);
    observador?.disconnect();
    observador = new MutationObserver(() => enlazar(clase));
    observador.observe(document.body, { childList: true, subtree: true });
}
