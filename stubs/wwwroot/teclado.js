// Stand-in for BootstrapBlazor's on-screen keyboard: runs KioskBoard (loaded by the host page) on every field with
// the given class, now and whenever such a field appears. The keys come from KioskBoard's Spanish layout.
let opciones = {};
let observador = null;

function enlazar(clase) {
    document.querySelectorAll('.' + clase + ':not([data-teclado])').forEach(campo => {
        campo.dataset.teclado = '1';
        KioskBoard.run(campo, opciones);
    });
}

export function iniciar(clase, valores) {
    opciones = Object.assign({ keysJsonUrl: 'lib/kioskboard/dist/kioskboard-keys-spanish.json', language: 'es', keysEnterCanClose: true },
        Object.fromEntries(Object.entries(valores).filter(([, v]) => v != null)));
    enlazar(clase);
    observador?.disconnect();
    observador = new MutationObserver(() => enlazar(clase));
    observador.observe(document.body, { childList: true, subtree: true });
}
