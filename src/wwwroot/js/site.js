// Global functions that the program calls from .NET or from inline handlers.

// Opens and closes a Bootstrap modal by its id. Bootstrap ignores show() on a modal that is still closing (shown
// without its show class), so that one is shown again once it has closed.
function AbrirModal(id) {
    const modal = document.getElementById(id);
    if (!modal) return;
    const instancia = bootstrap.Modal.getOrCreateInstance(modal);
    if (modal.style.display === 'block' && !modal.classList.contains('show'))
        modal.addEventListener('hidden.bs.modal', () => instancia.show(), { once: true });
    else
        instancia.show();
}

function CerrarModal(id) {
    const modal = document.getElementById(id);
    if (modal) bootstrap.Modal.getOrCreateInstance(modal).hide();
}

// Marks every empty required (.obligatorio) field inside the container and tells whether all are filled.
function Validar(idContenedor) {
    let valido = true;
    document.querySelectorAll('#' + idContenedor + ' .obligatorio').forEach(campo => {
        const vacio = !campo.value || campo.value.trim() === '' || (campo.tagName === 'SELECT' && campo.value === '-1');
        campo.classList.toggle('is-invalid', vacio);
        if (vacio) valido = false;
    });
    return valido;
}

// Hides the on-screen keyboard: it closes on a click outside its field, here on the menu's hidden button.
function ocultarTeclado() {
    (document.getElementById('btnOcultar') || document.body).click();
}

// Gives the on-screen keyboard that opens on the focused field the page's current theme.
function obtenerTemaTeclado() {
    const tema = document.documentElement.getAttribute('data-bs-theme') === 'dark' ? 'dark' : 'light';
    setTimeout(() => {
        const teclado = document.getElementById('KioskBoard-VirtualKeyboard');
        if (!teclado) return;
        teclado.classList.remove('kioskboard-theme-light', 'kioskboard-theme-dark');
        teclado.classList.add('kioskboard-theme-' + tema);
    }, 50);
}

// Colour modes: light, dark or auto (the system's), kept across reloads.
function temaGuardado() {
    return localStorage.getItem('theme') || 'auto';
}

function getPreferredTheme() {
    const tema = temaGuardado();
    if (tema !== 'auto') return tema;
    return window.matchMedia('(prefers-color-scheme: dark)').matches ? 'dark' : 'light';
}

function mostrarTemaActivo() {
    const tema = temaGuardado();
    document.querySelectorAll('[data-bs-theme-value]').forEach(boton => {
        const activo = boton.getAttribute('data-bs-theme-value') === tema;
        boton.classList.toggle('active', activo);
        boton.querySelector('.bi-check2')?.classList.toggle('d-none', !activo);
    });
    const icono = { light: 'bi-sun-fill', dark: 'bi-moon-stars-fill', auto: 'bi-circle-half' }[tema];
    document.querySelectorAll('.theme-icon-active').forEach(i => i.className = 'bi ' + icono + ' theme-icon-active');
}

function ChangeTheme(boton) {
    localStorage.setItem('theme', boton.getAttribute('data-bs-theme-value'));
    document.documentElement.setAttribute('data-bs-theme', getPreferredTheme());
    mostrarTemaActivo();
}

document.documentElement.setAttribute('data-bs-theme', getPreferredTheme());
window.matchMedia('(prefers-color-scheme: dark)').addEventListener('change', () => {
    document.documentElement.setAttribute('data-bs-theme', getPreferredTheme());
});

function InitApp() {
    document.documentElement.setAttribute('data-bs-theme', getPreferredTheme());
    mostrarTemaActivo();
}

// Creates the Bootstrap instance of every modal on the page.
function InitModals() {
    document.querySelectorAll('.modal').forEach(modal => bootstrap.Modal.getOrCreateInstance(modal));
}
